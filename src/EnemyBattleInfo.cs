/*
 * Holds a per-fight copy of one enemy's stats, linked to the portrait that displays them. Damage
 * lowers the copied health and refreshes the portrait. At zero or below, the death is reported to
 * FightingManager, which removes the entry.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyBattleInfo
{
    public EnemyPortraitUI enemyPortraitOfThisEnemy;
    private int enemyMaxHealth;
    private int enemyHealth;
    private int enemyAttackDamage;
    public string enemyName { get; private set; }
    public LootTable lootTable { get; private set; }



    /// <summary>
    /// The stats are copied as ints, so damage in the fight never changes the Enemy data this was
    /// built from.
    /// </summary>
    public EnemyBattleInfo(EnemyPortraitUI enemyPortraitOfThisEnemy, Enemy enemyInfo)
    {
        this.enemyPortraitOfThisEnemy = enemyPortraitOfThisEnemy;
        enemyName = enemyInfo._enemyName;
        enemyMaxHealth = enemyInfo._maxHealth;
        enemyHealth = enemyInfo._health;
        enemyAttackDamage = enemyInfo._attackDamage;
        lootTable = enemyInfo._lootTable;
    }

    public void TakeDamage(int damageToTake)
    {
        enemyHealth -= damageToTake;
        // The portrait is updated before the death check, so it can receive a negative value: 5
        // health taking 7 damage passes -2.
        enemyPortraitOfThisEnemy.UpdateHealthUI(enemyHealth, enemyMaxHealth);

        if (enemyHealth <= 0)
        {
            Death();
        }
    }

    public void AttackPlayer()
    {
        FightingManager.Instance.DisplayFightText(enemyName + " attacked you for " + enemyAttackDamage + " damage");
        // The attack text is printed before the damage is applied.
        CharacterStats.Instance.TakeDamage(enemyAttackDamage);
    }

    private void Death()
    {
        FightingManager.Instance.OnEnemyDeath(this);
    }
}

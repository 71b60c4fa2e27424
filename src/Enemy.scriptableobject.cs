/*
 * Asset type describing one enemy's name, sprite, health, attack damage and loot table, created
 * from the Create Scriptable menu. Other code reads these values only through the getters, and
 * health and maxHealth default to 1.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "New Enemy", menuName = "Create Scriptable/Enemy")]
public class Enemy : ScriptableObject
{
    [SerializeField] string enemyName;
    [SerializeField] Sprite enemySprite;
    [SerializeField] int health = 1, maxHealth = 1;
    [SerializeField] int attackDamage = 1;
    [SerializeField] LootTable lootTable;

    public string _enemyName { get { return enemyName; } }
    public Sprite _enemySprite { get { return enemySprite; } }
    public int _health { get { return health; } }
    public int _maxHealth { get { return maxHealth; } }
    public int _attackDamage { get { return attackDamage; } }
    public LootTable _lootTable { get { return lootTable; } }
}

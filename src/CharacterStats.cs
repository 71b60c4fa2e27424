/*
 * Holds the player's numeric stats behind read-only properties and is where they change.
 * TakeDamage and AddStat modify the fields and push health to CharacterUIManager, and TakeDamage
 * calls DeathManager once health reaches zero or less. The CharacterUIManager and DeathManager
 * singletons must exist before these methods run.
 */
using UnityEngine;

public class CharacterStats : MonoBehaviour
{
    public static CharacterStats Instance;
    
    public enum Stats { notSet, level, attack, health, maxHealth, might, beauty, wickedness};

    [SerializeField] int level = 1, attack = 2, health = 15, maxHealth = 15;

    [SerializeField] int might = 1, wickedness = 1, beauty = 1;

    public int _level { get { return level; } }
    public int _attack { get { return attack; } }
    public int _health { get { return health; } }
    public int _maxHealth { get { return maxHealth; } }

    public int _might { get { return might; } }
    public int _wickedness { get { return wickedness; } }
    public int _beauty { get { return beauty; } }

    void Awake()
    {
        Instance = this;
    }

    public void StartScript()
    {
        CharacterUIManager.Instance.UpdateHealthUI(health, maxHealth);
    }

    public void TakeDamage(int damageToTake)
    {
        health -= damageToTake;

        CharacterUIManager.Instance.UpdateHealthUI(health, maxHealth);

        // The check is <= 0, so overkill also counts: 15 health taking 20 gives -5 and triggers
        // death. The UI is updated first, so it shows the negative value.
        if(health <= 0 )
        {
            DeathManager.Instance.Death();
        }
    }

    /// <summary>
    /// Adds amount to the chosen stat, and a negative amount subtracts. notSet matches no case, so
    /// it changes nothing.
    /// </summary>
    public void AddStat(Stats stat, int amount)
    {
        switch(stat)
        {
            case Stats.level:
                level += amount;
                break;
            case Stats.attack:
                attack += amount;
                break;
            case Stats.health:
                health += amount;
                // Caps healing at maxHealth, so 12 + 5 with a max of 15 gives 15. The low bound of
                // -9999 lets health stay negative.
                health = Mathf.Clamp(health, -9999, maxHealth);
                CharacterUIManager.Instance.UpdateHealthUI(health, maxHealth);
                break;
            case Stats.maxHealth:
                // Raising maxHealth does not raise health, and lowering it does not clamp the
                // current health.
                maxHealth += amount;
                CharacterUIManager.Instance.UpdateHealthUI(health, maxHealth);
                break;
            case Stats.might:
                might += amount;
                break;
            case Stats.beauty:
                beauty += amount;
                break;
            case Stats.wickedness:
                wickedness += amount; 
                break;
        }
    }
}

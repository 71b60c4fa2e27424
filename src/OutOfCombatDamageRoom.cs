/*
 * Deals a fixed amount of damage through CharacterStats when TryTakeDamage runs, if damage on
 * enter is on and the entrance requirement holds.
 */
using UnityEngine;
[System.Serializable]
public class OutOfCombatDamageRoom : AbstractRoomPrompt
{

    [SerializeField] bool takeDamageOnEnter;
    [SerializeField] int amountOfDamageOnEnter;

    void TakeDamage(int amount)
    {
        CharacterStats.Instance.TakeDamage(amount);
    }

    public void TryTakeDamage()
    {
        if(takeDamageOnEnter && AreSpecificEntranceRequirementsMet)
        {
            TakeDamage(amountOfDamageOnEnter);
        }
    }

}

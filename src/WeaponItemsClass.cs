/*
 * Inventory record for a weapon, which is either held or not held. AddItem sets the flag
 * regardless of amount, and GetAmount returns 0 or 1.
 */
using UnityEngine;

[System.Serializable]
public class WeaponItemsClass : IItem
{
    public enum WeaponItems {notSet, sword};

    public WeaponItems itemID;

    public bool inPosession;

    public void AddItem(int amount)
    {
        inPosession = true;
    }

    public int GetAmount()
    {
        if(!inPosession)
        {
            return 0;
        }

        return 1;
    }

    public void SetID(int enumValue)
    {
        itemID = (WeaponItems)enumValue;
    }

    /// <summary>
    /// Counts notSet too, giving 2.
    /// </summary>
    public int GetEnumLenght()
    {
        return System.Enum.GetValues(typeof(WeaponItems)).Length;
    }

    public object GetItemID()
    {
        return itemID;
    }

    public ItemEnumIdentifier.TypesOfItem GetItemType()
    {
        return ItemEnumIdentifier.TypesOfItem.weapon;
    }
}

/*
 * Inventory record for a key item, which is either held or not held. AddItem sets the flag
 * whatever the amount, and GetAmount reports it as 0 or 1.
 */
using UnityEngine;

[System.Serializable]
public class KeyItemsClass : IItem
{
    public enum KeyItems { notSet, startingPrisonCellKey, notSet2, prisonKey};

    public KeyItems itemID;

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
        itemID = (KeyItems)enumValue;
    }

    public object GetItemID()
    {
        return itemID;
    }

    public ItemEnumIdentifier.TypesOfItem GetItemType()
    {
        return ItemEnumIdentifier.TypesOfItem.key;
    }

    /// <summary>
    /// Includes notSet and notSet2, so it returns 4.
    /// </summary>
    public int GetEnumLenght()
    {
        return System.Enum.GetValues(typeof(KeyItems)).Length;
    }
}

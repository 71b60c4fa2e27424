/*
 * Inventory record for a stackable miscellaneous item. It pairs a MiscellaneousItems ID with a
 * count that AddItem changes by the signed amount, and reports its type as miscellaneous through
 * IItem.
 */
using UnityEngine;

[System.Serializable]
public class MiscellaneousItemsClass : IItem
{
    public enum MiscellaneousItems {notSet, bone};

    public MiscellaneousItems itemID;

    public int amountInPosession;

    public void AddItem(int amount)
    {
        amountInPosession += amount;
    }

    public int GetAmount()
    {
        return amountInPosession;
    }

    public void SetID(int enumValue)
    {
        itemID = (MiscellaneousItems)enumValue;
    }

    public int GetEnumLenght()
    {
        // Counts notSet too, giving 2.
        return System.Enum.GetValues(typeof(MiscellaneousItems)).Length;
    }

    public object GetItemID()
    {
        return itemID;
    }

    public ItemEnumIdentifier.TypesOfItem GetItemType()
    {
        return ItemEnumIdentifier.TypesOfItem.miscellaneous;
    }
}

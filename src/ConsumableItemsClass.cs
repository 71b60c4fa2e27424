/*
 * Inventory record for a stackable consumable. It pairs a ConsumableItems ID with a count that
 * AddItem changes by any signed amount, and reports its type as consumable through IItem.
 */
using UnityEngine;

[System.Serializable]
public class ConsumableItemsClass : IItem
{
    public enum ConsumableItems {notSet, berry};

    public ConsumableItems itemID;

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
        itemID = (ConsumableItems)enumValue;
    }

    public int GetEnumLenght()
    {
        // Counts every member including notSet, so it returns 2 here.
        return System.Enum.GetValues(typeof(ConsumableItems)).Length;
    }

    public object GetItemID()
    {
        return itemID;
    }

    public ItemEnumIdentifier.TypesOfItem GetItemType()
    {
        return ItemEnumIdentifier.TypesOfItem.consumable;
    }
}

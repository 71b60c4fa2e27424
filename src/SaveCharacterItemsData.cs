/*
 * Keeps one list of item objects for each item category and builds them in Awake. Each list holds
 * one object per value of its category's enum, with IDs set from 0 upward. AddItem finds the list
 * for the category, finds the item by ID, updates its amount and mirrors the change to
 * InventoryUIManager.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class SaveCharacterItemsData : MonoBehaviour
{
    public static SaveCharacterItemsData Instance;

    /// <summary>
    /// One inner list per category, in the order the categories are added in Awake.
    /// </summary>
    List<List<IItem>> allItems = new List<List<IItem>>();

    private void Awake()
    {
        Instance = this;
        AddClassToAllItems<KeyItemsClass>();
        AddClassToAllItems<ConsumableItemsClass>();
        AddClassToAllItems<WeaponItemsClass>();
        AddClassToAllItems<MiscellaneousItemsClass>();
    }


    /// <summary>
    /// A throwaway instance supplies the enum length; for example, a length of 3 creates items with
    /// IDs 0, 1 and 2.
    /// </summary>
    void AddClassToAllItems<T>() where T : IItem
    {
        allItems.Add(new List<IItem>());
        int currentArrayLength = Activator.CreateInstance<T>().GetEnumLenght();
        for (int i = 0; i < currentArrayLength; i++)
        {
            IItem item = Activator.CreateInstance<T>();
            item.SetID(i);
            allItems[allItems.Count - 1].Add(item);
        }
    }

    /// <summary>
    /// Adds items
    /// </summary>
    /// <param name="itemType">itemType is used to know in which list of items to search for the item</param>
    /// <param name="itemID">itemsID is the ID from the enum of that question.</param>
    public void AddItem(ItemEnumIdentifier.TypesOfItem itemType, object itemID, int amountToAddIfConsumable)
    {
        // get the item.
        IItem itemToAdd = Array.Find(GetRightList(itemType).ToArray(), dummyFind => (int)dummyFind.GetItemID() == (int)itemID);
        // get item id so that we can send data over to the bar, and then send the item or its bool for the item bar.
        itemToAdd.AddItem(amountToAddIfConsumable);
        // The UI is updated first; consumables and miscellaneous items whose amount comes out at 0
        // are then taken off it, so a negative amount that empties the stock removes the entry.
        InventoryUIManager.Instance.AddItemToInventoryUI(itemType, itemID, itemToAdd.GetAmount());
        switch (itemType)
        {
            case ItemEnumIdentifier.TypesOfItem.consumable:
                if (AmountOfItem(itemType, itemID) == 0)
                {
                    InventoryUIManager.Instance.RemoveItemFromUI(itemType, itemID);
                }
                return;
            case ItemEnumIdentifier.TypesOfItem.miscellaneous:
                if (AmountOfItem(itemType, itemID) == 0)
                {
                    InventoryUIManager.Instance.RemoveItemFromUI(itemType, itemID);
                }
                return;
        }
    }

    /// <summary>
    /// Gets the amount of that item.
    /// </summary>
    public int AmountOfItem(ItemEnumIdentifier.TypesOfItem itemType, object itemID)
    {
        // IDs are compared after casting to the enum of the chosen category, so itemID must hold a
        // value of that enum.
        List<IItem> itemSearch = GetRightList(itemType);
        IItem finalItem = null;
        switch (itemType)
        {
            case ItemEnumIdentifier.TypesOfItem.consumable:
                finalItem = Array.Find(itemSearch.ToArray(), dummyFind => (ConsumableItemsClass.ConsumableItems)dummyFind.GetItemID() == (ConsumableItemsClass.ConsumableItems)itemID);
                break;
            case ItemEnumIdentifier.TypesOfItem.key:
                finalItem = Array.Find(itemSearch.ToArray(), dummyFind => (KeyItemsClass.KeyItems)dummyFind.GetItemID() == (KeyItemsClass.KeyItems)itemID);
                break;
            case ItemEnumIdentifier.TypesOfItem.miscellaneous:
                finalItem = Array.Find(itemSearch.ToArray(), dummyFind => (MiscellaneousItemsClass.MiscellaneousItems)dummyFind.GetItemID() == (MiscellaneousItemsClass.MiscellaneousItems)itemID);
                break;
            case ItemEnumIdentifier.TypesOfItem.weapon:
                finalItem = Array.Find(itemSearch.ToArray(), dummyFind => (WeaponItemsClass.WeaponItems)dummyFind.GetItemID() == (WeaponItemsClass.WeaponItems)itemID);
                break;
        }
        return finalItem.GetAmount();
    }
    List<IItem> GetRightList(ItemEnumIdentifier.TypesOfItem itemType)
    {
        // Matches each list by the type of its first item, so every list must hold at least one
        // item or this lookup throws.
        return Array.Find(allItems.ToArray(), dummyFind => dummyFind[0].GetItemType() == itemType);
    }
}

/*
 * Static catalogue of item assets. StartScript loads each of the four folders in paths through
 * LoadResources into its own list. GetItemInInventoryInfoByID finds the list for an item type,
 * then the asset in it whose ID matches. StartScript must run first, because until then the list
 * of lists is null.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ItemMagazine
{
    static List<List<ItemInInventoryInfo>> listOfListsOfItems = null;

    /// <summary>
    /// The order here sets the order of the lists, but lookups choose a list by its contents, not
    /// by index.
    /// </summary>
    static readonly string[] paths = { "Key Items", "Consumable Items", "Weapons", "Miscellaneous"};

    public static void StartScript()
    {
        listOfListsOfItems = new List<List<ItemInInventoryInfo>>();

        for (int i = 0; i < paths.Length; i++)
        {
            listOfListsOfItems.Add(new List<ItemInInventoryInfo>(LoadResources.LoadResourcesFromPath<ItemInInventoryInfo>(paths[i])));
        }

    }

    public static ItemInInventoryInfo GetItemInInventoryInfoByID(ItemEnumIdentifier.TypesOfItem itemType, object itemID)
    {
        // Picks the list by its first item's type, skipping empty folders, so a mistyped first
        // asset hides the list.
        List<ItemInInventoryInfo> chosenListOfIteminInventory = System.Array.Find(listOfListsOfItems.ToArray(), dummyFind => dummyFind.Count > 0 && dummyFind[0]._itemEnum._itemType == itemType);

        // Each case casts both sides to the same enum, so the comparison is by value and not by
        // boxed object reference.
        switch (itemType)
        {
            case ItemEnumIdentifier.TypesOfItem.key:
                // Returns the first matching asset, or null when no asset in the list has this ID.
                return System.Array.Find(chosenListOfIteminInventory.ToArray(), dummyItemInfo => (KeyItemsClass.KeyItems)dummyItemInfo._itemEnum.ItemIDBasedOnItemType == (KeyItemsClass.KeyItems)itemID);
            case ItemEnumIdentifier.TypesOfItem.consumable:
                return System.Array.Find(chosenListOfIteminInventory.ToArray(), dummyItemInfo => (ConsumableItemsClass.ConsumableItems)dummyItemInfo._itemEnum.ItemIDBasedOnItemType == (ConsumableItemsClass.ConsumableItems)itemID);
            case ItemEnumIdentifier.TypesOfItem.weapon:
                return System.Array.Find(chosenListOfIteminInventory.ToArray(), dummyItemInfo => (WeaponItemsClass.WeaponItems)dummyItemInfo._itemEnum.ItemIDBasedOnItemType == (WeaponItemsClass.WeaponItems)itemID);
            case ItemEnumIdentifier.TypesOfItem.miscellaneous:
                return System.Array.Find(chosenListOfIteminInventory.ToArray(), dummyItemInfo => (MiscellaneousItemsClass.MiscellaneousItems)dummyItemInfo._itemEnum.ItemIDBasedOnItemType == (MiscellaneousItemsClass.MiscellaneousItems)itemID);
            
            default:
                Debug.LogWarning("Item type not coded");
                // notSet lands here.
                return null;
        }
    }
}

/*
 * Keeps the inventory screen in step with item changes. listOfItemsUI holds one
 * ItemInInventoryInstanceManager per item type, each with its panel, its prefab and itemsSpawned,
 * the entries shown in panel order. Each public call first finds the group for the type, then the
 * entry whose ID, cast to that type's enum, equals itemID. AddItemToInventoryUI either updates an
 * existing entry or creates one through MakeNewItemInInventoryUI. RemoveItemFromUI shifts later
 * entries up so the shown items stay packed at the front.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InventoryUIManager : MonoBehaviour
{
    /// <summary>
    /// Expected to hold one group per TypesOfItem value; if a group is missing, Array.Find returns
    /// null for it.
    /// </summary>
    [SerializeField] private List<ItemInInventoryInstanceManager> listOfItemsUI = new List<ItemInInventoryInstanceManager>();



    public static InventoryUIManager Instance;
    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Consumable and miscellaneous items stack: if one is already shown, only its amount changes.
    /// Key and weapon items get a new entry only when none with the same ID is shown.
    /// </summary>
    public void AddItemToInventoryUI(ItemEnumIdentifier.TypesOfItem itemType, object itemID, int newAmount)
    {
        // itemID is a boxed enum value and is expected to match the enum of itemType for the casts
        // below.
        ItemInInventoryInstanceManager theListWeNeed = Array.Find(listOfItemsUI.ToArray(), dummyFind => 
        dummyFind._itemType == itemType);
        ItemInInventory itemAlreadyExisting = null;

        switch (itemType)
        {
            case ItemEnumIdentifier.TypesOfItem.key:
                itemAlreadyExisting = Array.Find(theListWeNeed.itemsSpawned.ToArray(), dummyFind => 
                (KeyItemsClass.KeyItems)dummyFind.itemInfo._itemEnum.ItemIDBasedOnItemType == (KeyItemsClass.KeyItems)itemID);
                break;
            case ItemEnumIdentifier.TypesOfItem.consumable:
                itemAlreadyExisting = Array.Find(theListWeNeed.itemsSpawned.ToArray(), dummyFind =>
                (ConsumableItemsClass.ConsumableItems)dummyFind.itemInfo._itemEnum.ItemIDBasedOnItemType == (ConsumableItemsClass.ConsumableItems)itemID);
                break;
            case ItemEnumIdentifier.TypesOfItem.weapon:
                itemAlreadyExisting = Array.Find(theListWeNeed.itemsSpawned.ToArray(), dummyFind =>
                (WeaponItemsClass.WeaponItems)dummyFind.itemInfo._itemEnum.ItemIDBasedOnItemType == (WeaponItemsClass.WeaponItems)itemID);
                break;
            case ItemEnumIdentifier.TypesOfItem.miscellaneous:
                itemAlreadyExisting = Array.Find(theListWeNeed.itemsSpawned.ToArray(), dummyFind =>
                (MiscellaneousItemsClass.MiscellaneousItems)dummyFind.itemInfo._itemEnum.ItemIDBasedOnItemType == (MiscellaneousItemsClass.MiscellaneousItems)itemID);
                break;
        }

        // If no case matched or no entry has this ID, execution falls through to creating a new
        // entry.
        if(itemAlreadyExisting != null)
        {
            // A match is only updated for stacking types; a matching key or weapon is already shown.
            if (itemAlreadyExisting.itemInfo._itemEnum._itemType == ItemEnumIdentifier.TypesOfItem.consumable ||
                itemAlreadyExisting.itemInfo._itemEnum._itemType == ItemEnumIdentifier.TypesOfItem.miscellaneous)
            {
                UpdateItemUI(itemAlreadyExisting, newAmount);
            }
            return;
        }
        // newAmount is not passed on here; it only reaches entries that already exist.
        MakeNewItemInInventoryUI(itemType, itemID);
    }

    /// <summary>
    /// Places a new entry for itemID in the type's panel and appends it to itemsSpawned.
    /// </summary>
    private void MakeNewItemInInventoryUI(ItemEnumIdentifier.TypesOfItem itemType, object itemID)
    {
        ItemInInventoryInstanceManager theListWeNeed = Array.Find(listOfItemsUI.ToArray(), dummyFind => 
        dummyFind._itemType == itemType);

        GameObject itemToSpawnIn = null;
        // Children are scanned in hierarchy order, and the first one whose ItemInInventory reports
        // IsAvailable is reused before any new prefab is made.
        foreach(Transform transform in theListWeNeed._panelToSpawnInto)
        {
            if (transform.GetComponent<ItemInInventory>().IsAvailable)
            {
                itemToSpawnIn = transform.gameObject;
                break;
            }
        }
        if(itemToSpawnIn != null)
        {
            ItemInInventory itemInventoryToEdit = itemToSpawnIn.GetComponent<ItemInInventory>();
            itemInventoryToEdit.SetItem(itemType, itemID);

            theListWeNeed.itemsSpawned.Add(itemInventoryToEdit);
        }
        else
        {
            // With no free child, a new prefab instance is created under the same panel.
            Debug.Log("makin a new prefab");
            GameObject itemPrefab = theListWeNeed._itemUIPrefab;
            Transform panelToSpawnInto = theListWeNeed._panelToSpawnInto;
            ItemInInventory spawnedItemInventory = Instantiate(itemPrefab, panelToSpawnInto).GetComponent<ItemInInventory>();
            spawnedItemInventory.SetItem(itemType, itemID);

            theListWeNeed.itemsSpawned.Add(spawnedItemInventory);
        }
    }

    /// <summary>
    /// Only stacking types reach this method, through AddItemToInventoryUI.
    /// </summary>
    private void UpdateItemUI(ItemInInventory itemToUpdate, int newAmount)
    {
        itemToUpdate.UpdateConsumableItemAmount(newAmount);
    }

    /// <summary>
    /// Removes one item's entry while keeping the remaining entries contiguous.
    /// </summary>
    public void RemoveItemFromUI(ItemEnumIdentifier.TypesOfItem itemType, object itemID)
    {
        ItemInInventoryInstanceManager theListWeNeed = Array.Find(listOfItemsUI.ToArray(), dummyFind =>
        dummyFind._itemType == itemType);
        ItemInInventory itemToDelete = null;

        switch (itemType)
        {
            case ItemEnumIdentifier.TypesOfItem.key:
                itemToDelete = Array.Find(theListWeNeed.itemsSpawned.ToArray(), dummyFind =>
                (KeyItemsClass.KeyItems)dummyFind.itemInfo._itemEnum.ItemIDBasedOnItemType == (KeyItemsClass.KeyItems)itemID);
                break;
            case ItemEnumIdentifier.TypesOfItem.consumable:
                itemToDelete = Array.Find(theListWeNeed.itemsSpawned.ToArray(), dummyFind =>
                (ConsumableItemsClass.ConsumableItems)dummyFind.itemInfo._itemEnum.ItemIDBasedOnItemType == (ConsumableItemsClass.ConsumableItems)itemID);
                break;
            case ItemEnumIdentifier.TypesOfItem.weapon:
                itemToDelete = Array.Find(theListWeNeed.itemsSpawned.ToArray(), dummyFind =>
                (WeaponItemsClass.WeaponItems)dummyFind.itemInfo._itemEnum.ItemIDBasedOnItemType == (WeaponItemsClass.WeaponItems)itemID);
                break;
            case ItemEnumIdentifier.TypesOfItem.miscellaneous:
                itemToDelete = Array.Find(theListWeNeed.itemsSpawned.ToArray(), dummyFind =>
                (MiscellaneousItemsClass.MiscellaneousItems)dummyFind.itemInfo._itemEnum.ItemIDBasedOnItemType == (MiscellaneousItemsClass.MiscellaneousItems)itemID);
                break;
        }

        if (itemToDelete != null)
        {
            // Each entry after the removed one takes the item of its successor: with slots
            // [A,B,C], removing A leaves them showing B,C,C.
            for (int i = theListWeNeed.itemsSpawned.IndexOf(itemToDelete)+1; i < theListWeNeed.itemsSpawned.Count; i++)
            {
                theListWeNeed.itemsSpawned[i -1].SetItem(theListWeNeed.itemsSpawned[i].itemInfo._itemEnum._itemType,
                    theListWeNeed.itemsSpawned[i].itemInfo._itemEnum.ItemIDBasedOnItemType);
            }

            // The last slot now repeats its predecessor, so it is deactivated and dropped, leaving
            // B,C. Removing the last entry skips the loop and simply drops it.
            theListWeNeed.itemsSpawned[theListWeNeed.itemsSpawned.Count -1].Deactivate();
            theListWeNeed.itemsSpawned.Remove(theListWeNeed.itemsSpawned[theListWeNeed.itemsSpawned.Count -1]);
        }
        else
        {
            // Logged when no shown entry has that ID; the list is left unchanged.
            Debug.LogError("trying to remove non existing item UI");
        }
    }
}

/// <summary>
/// Inspector setup for one item type: its prefab, its panel, and the entries currently shown there.
/// </summary>
[Serializable]
public class ItemInInventoryInstanceManager
{
    [SerializeField] private ItemEnumIdentifier.TypesOfItem itemType;
    [SerializeField] private GameObject itemUIPrefab;
    [SerializeField] private Transform panelToSpawnInto;
    public ItemEnumIdentifier.TypesOfItem _itemType => itemType;
    public GameObject _itemUIPrefab => itemUIPrefab;
    public Transform _panelToSpawnInto => panelToSpawnInto;

    /// <summary>
    /// Filled at runtime and kept in on-screen order by InventoryUIManager.
    /// </summary>
    [HideInInspector] public List<ItemInInventory> itemsSpawned = new List<ItemInInventory>();
}

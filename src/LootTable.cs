/*
 * Loot pairs an item asset with a count, and LootTable drops a list of them. DropItems first
 * passes the item names through StringArranger.GetNamesNumberedGeneric and posts each result as a
 * line through RoomUILoader. It then adds each item's amount to SaveCharacterItemsData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Loot
{
    [SerializeField] ItemInInventoryInfo itemToDrop;
    [SerializeField] int amount;

    public ItemInInventoryInfo _itemToDrop { get { return itemToDrop; } }
    public int _amount { get { return amount; } }
}

[System.Serializable]
public class LootTable
{
    [SerializeField] Loot[] lootToDrop;

    public void DropItems()
    {
        List<string> itemNames = new List<string>();
        for (int i = 0; i < lootToDrop.Length; i++)
        {
            itemNames.Add(lootToDrop[i]._itemToDrop._itemName);
        }
        // Only names go into the displayed text; the amount field is used only when saving.
        itemNames = StringArranger.GetNamesNumberedGeneric(itemNames);

        foreach (string itemName in itemNames)
        {
            RoomUILoader.Instance.DisplayMessage(null, "- " + itemName, true);
        }

        foreach (Loot itemLoot in lootToDrop)
        {
            SaveCharacterItemsData.Instance.AddItem(itemLoot._itemToDrop._itemEnum._itemType, itemLoot._itemToDrop._itemEnum.ItemIDBasedOnItemType, itemLoot._amount);
        }
    }
}

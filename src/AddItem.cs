/*
 * Grants an item when enabled: TryAddItem passes the item type, its type-specific ID and the
 * amount to the save store.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class AddItem
{
    [SerializeField] bool addItem;
    [SerializeField] ItemEnumIdentifier itemEnum;
    [SerializeField] int amount = 1;
    public void TryAddItem()
    {
        if (!addItem) return;
        
        SaveCharacterItemsData.Instance.AddItem(itemEnum._itemType, itemEnum.ItemIDBasedOnItemType, amount);
    }
}

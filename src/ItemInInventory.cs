/*
 * Displays one inventory slot. SetItem looks up the slot's ItemInInventoryInfo in ItemMagazine by
 * type and ID, fills the image and name, and shows a count for consumable and miscellaneous items
 * read from SaveCharacterItemsData. It then activates the slot and marks it taken, while
 * Deactivate hides it and frees it for reuse. Touching the slot sends its info to
 * InspectItemManager, which also uses one of these as its zoomed preview.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ItemInInventory : MonoBehaviour
{
    [SerializeField] Image itemImage;
    [SerializeField] TextMeshProUGUI itemNameText;
    [Header("For Consumables")]
    [SerializeField] TextMeshProUGUI itemAmountText;

    public ItemInInventoryInfo itemInfo { get; private set; }

    /// <summary>
    /// Starts true, so a fresh slot counts as free until SetItem fills it.
    /// </summary>
    public bool IsAvailable { get; private set; } = true;

    void SetKeyItem(KeyItemsClass.KeyItems itemID)
    {
        itemInfo = ItemMagazine.GetItemInInventoryInfoByID(ItemEnumIdentifier.TypesOfItem.key, itemID);
    }

    void SetConsumableItem(ConsumableItemsClass.ConsumableItems itemID)
    {
        itemInfo = ItemMagazine.GetItemInInventoryInfoByID(ItemEnumIdentifier.TypesOfItem.consumable, itemID);

        // Shown as x followed by the stored amount, for example x 3.
        itemAmountText.text = "x " + SaveCharacterItemsData.Instance.AmountOfItem(ItemEnumIdentifier.TypesOfItem.consumable, itemID).ToString();
    }

    void SetWeaponItem(WeaponItemsClass.WeaponItems itemID)
    {
        itemInfo = ItemMagazine.GetItemInInventoryInfoByID(ItemEnumIdentifier.TypesOfItem.weapon, itemID);
    }

    void SetMiscellaneousItem(MiscellaneousItemsClass.MiscellaneousItems itemID)
    {
        itemInfo = ItemMagazine.GetItemInInventoryInfoByID(ItemEnumIdentifier.TypesOfItem.miscellaneous, itemID);

        itemAmountText.text = "x " + SaveCharacterItemsData.Instance.AmountOfItem(ItemEnumIdentifier.TypesOfItem.miscellaneous, itemID).ToString();
    }

    void SetNormalInfo()
    {
        itemImage.sprite = itemInfo._itemSprite;
        itemNameText.text = itemInfo._itemName;
    }

    /// <summary>
    /// itemID is the boxed ID from ItemEnumIdentifier and is cast to the enum that matches
    /// itemType.
    /// </summary>
    public void SetItem(ItemEnumIdentifier.TypesOfItem itemType, object itemID)
    {
        switch (itemType)
        {
            case ItemEnumIdentifier.TypesOfItem.key:
                SetKeyItem((KeyItemsClass.KeyItems)itemID);
                break;
            case ItemEnumIdentifier.TypesOfItem.consumable:
                SetConsumableItem((ConsumableItemsClass.ConsumableItems)itemID);
                break;
            case ItemEnumIdentifier.TypesOfItem.weapon:
                SetWeaponItem((WeaponItemsClass.WeaponItems)itemID);
                break;
            case ItemEnumIdentifier.TypesOfItem.miscellaneous:
                SetMiscellaneousItem((MiscellaneousItemsClass.MiscellaneousItems)itemID);
                break;
            // For an unhandled type, itemInfo keeps its previous value and SetNormalInfo below
            // still runs on it.
            default:
                Debug.LogWarning("Error. Item type not coded");
                break;
        }

        SetNormalInfo();
        gameObject.SetActive(true);
        IsAvailable = false;
    }

    /// <summary>
    /// Called by InspectItemManager to refresh the count after an item is used.
    /// </summary>
    public void UpdateConsumableItemAmount(int newAmount)
    {
        itemAmountText.text = "x " + newAmount.ToString();
    }

    public void OnTouchItem()
    {
        InspectItemManager.Instance.InspectItem(itemInfo);
    }

    public void Deactivate()
    {
        gameObject.SetActive(false);
        IsAvailable = true;
    }
}

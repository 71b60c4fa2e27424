/*
 * Runs the item inspection panel. InspectItem remembers the ItemInInventoryInfo, opens the panel
 * and fills its description and preview. UseItem then applies that item's effect, removes one from
 * SaveCharacterItemsData and refreshes the shown count. InspectItem must run before UseItem, since
 * the item is only set there.
 */
using UnityEngine;
using TMPro;

public class InspectItemManager : MonoBehaviour
{
    public static InspectItemManager Instance;

    [SerializeField] GameObject itemInspectionPanel;
    [SerializeField] ItemInInventory itemPreviewWhenZoomed;
    [SerializeField] TextMeshProUGUI itemDescriptionText;

    ItemInInventoryInfo itemInfoInspecting;

    void Awake()
    {
        Instance = this;
    }

    public void InspectItem(ItemInInventoryInfo _itemInfoInspecting)
    {
        itemInfoInspecting = _itemInfoInspecting;
        itemInspectionPanel.SetActive(true);

        itemDescriptionText.text = itemInfoInspecting._itemDescription;

        itemPreviewWhenZoomed.SetItem(itemInfoInspecting._itemEnum._itemType, itemInfoInspecting._itemEnum.ItemIDBasedOnItemType);
    }

    public void CloseExternalPanel()
    {
        itemInspectionPanel.SetActive(false);
    }

    public void UseItem()
    {
        itemInfoInspecting.UseItem();

        // The effect runs before the count is lowered, and the -1 goes through the same AddItem
        // that loot uses.
        SaveCharacterItemsData.Instance.AddItem(itemInfoInspecting._itemEnum._itemType, itemInfoInspecting._itemEnum.ItemIDBasedOnItemType, -1);

        itemPreviewWhenZoomed.UpdateConsumableItemAmount(SaveCharacterItemsData.Instance.AmountOfItem(itemInfoInspecting._itemEnum._itemType, itemInfoInspecting._itemEnum.ItemIDBasedOnItemType));

        // When the last one is used, for example 1 going to 0, the panel closes.
        if (SaveCharacterItemsData.Instance.AmountOfItem(itemInfoInspecting._itemEnum._itemType, itemInfoInspecting._itemEnum.ItemIDBasedOnItemType) == 0)
        {
            CloseExternalPanel();
        }
    }
}

/*
 * Asset describing one item: its category and ID, sprite, name and description, and an
 * AddStatToCharacter effect. UseItem triggers that effect through TryAddStat. ItemMagazine loads
 * these assets by folder, and InspectItemManager calls UseItem.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "ItemInfo", menuName = "Create Scriptable/Item")]
public class ItemInInventoryInfo : ScriptableObject
{
    [SerializeField] ItemEnumIdentifier itemEnum;
    [SerializeField] Sprite itemSprite;
    [SerializeField] string itemName;
    [SerializeField] string itemDescription;

    [Header("On Use Item")]
    [SerializeField] AddStatToCharacter addStat;

    public ItemEnumIdentifier _itemEnum { get { return itemEnum; } }
    public Sprite _itemSprite { get { return itemSprite; } }
    public string _itemName { get { return itemName; } }
    public string _itemDescription { get { return itemDescription; } }


    public void UseItem()
    {
        addStat.TryAddStat();
    }
}

/*
 * Identifies an item by its category plus one ID field per category, and only the field matching
 * itemType is used. ItemIDBasedOnItemType returns that field boxed as object, so callers such as
 * ItemInInventory and ItemMagazine can cast it to the matching enum.
 */
using UnityEngine;

[System.Serializable]
public class ItemEnumIdentifier
{
    public enum TypesOfItem { notSet, key, consumable, weapon, miscellaneous};

    [SerializeField] TypesOfItem itemType;

    [SerializeField] KeyItemsClass.KeyItems keyItemID;
    [SerializeField] ConsumableItemsClass.ConsumableItems consumableItemID;
    [SerializeField] WeaponItemsClass.WeaponItems weaponID;
    [SerializeField] MiscellaneousItemsClass.MiscellaneousItems miscellaneousID;

    public TypesOfItem _itemType { get { return itemType; } }

    public object ItemIDBasedOnItemType
    {
        get
        {
            switch (itemType)
            {
                case TypesOfItem.key:
                    return keyItemID;
                case TypesOfItem.consumable:
                    return consumableItemID;
                case TypesOfItem.weapon:
                    return weaponID;
                case TypesOfItem.miscellaneous:
                    return miscellaneousID;
            }

            // For notSet the value returned is TypesOfItem.notSet, which is not a member of any
            // item-ID enum.
            Debug.LogWarning("Not set id");
            return TypesOfItem.notSet;
        }
    }
}

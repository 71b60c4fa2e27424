/*
 * Checks the shipped assets: ItemMagazine.StartScript has to run before items can be looked up by
 * type and ID. Resources.Load gives one shared object per path, so the room in the corridor's
 * locked-room entry is the very object that loading Rooms/Cell returns.
 */
using UnityEngine;
using Xunit;

public class ContentTests
{
    [Fact]
    public void ShippedItemsAreFoundByIdAndOnePathLoadsOneRoom()
    {
        ItemMagazine.StartScript();

        Assert.Equal("Cell Key", ItemMagazine.GetItemInInventoryInfoByID(ItemEnumIdentifier.TypesOfItem.key, KeyItemsClass.KeyItems.startingPrisonCellKey)._itemName);
        Assert.Equal("Berry", ItemMagazine.GetItemInInventoryInfoByID(ItemEnumIdentifier.TypesOfItem.consumable, ConsumableItemsClass.ConsumableItems.berry)._itemName);
        Assert.Equal("Sword", ItemMagazine.GetItemInInventoryInfoByID(ItemEnumIdentifier.TypesOfItem.weapon, WeaponItemsClass.WeaponItems.sword)._itemName);
        Assert.Equal("Bone", ItemMagazine.GetItemInInventoryInfoByID(ItemEnumIdentifier.TypesOfItem.miscellaneous, MiscellaneousItemsClass.MiscellaneousItems.bone)._itemName);
        Room corridor = (Room)Resources.Load("Rooms/Corridor");
        Assert.Same(Resources.Load("Rooms/Cell"), corridor._lockedRooms[0]._roomToGoTo);
    }
}

/*
 * Picks which room a cross-room asset leads to by testing its options in order against the
 * player's saved item counts. CrossRoom.GetRoom walks possibleRooms and returns the room of the
 * first option whose IsAccessible passes, logging an error and returning null when none does. Each
 * PossibleRoom either needs no item, or checks a key against a wanted owned or not-owned state, or
 * compares a consumable count with a configured number using one of five operators.
 */
using UnityEngine;
[System.Serializable]
[CreateAssetMenu(fileName ="Room",menuName ="Create Scriptable/Rooms/Cross Room")]
public class CrossRoom : RoomsParentClass
{
    [SerializeField] PossibleRoom[] possibleRooms;

    public override Room GetRoom()
    {
        // Order matters: earlier entries win, so an option with itemNeed false placed first hides
        // every later one.
        foreach(PossibleRoom p in possibleRooms)
        {
            if(p.IsAccessible())
            {
                return p._room;
            }
        }
        Debug.LogError("error");
        return null;
    }

}
[System.Serializable]
public class PossibleRoom
{
    enum Operators
    {
        lessThan,
        equalOrLessThan,
        equal,
        equalOrMajorThan,
        majorThan
    }


    /// <summary>
    /// With itemNeed false, the option needs no item and is open to all.
    /// </summary>
    [SerializeField] bool itemNeed = true;
    [SerializeField] bool keyItemMustBe = true;
    [SerializeField] int consumableItemMustBe=1;
    [SerializeField] Operators consumableOperator = Operators.equal;
    [SerializeField] Room room;
    [SerializeField] ItemEnumIdentifier itemNeeded;
    public Room _room
    {
        get
        {
            return room;
        }
    }
    public bool IsAccessible()
    {
        if (itemNeed)
        {
            switch (itemNeeded._itemType)
            {
                case ItemEnumIdentifier.TypesOfItem.key:
                    // A key counts as owned only when its amount is exactly 1; keyItemMustBe false
                    // makes the option open when the key is not owned.
                    return keyItemMustBe == (SaveCharacterItemsData.Instance.AmountOfItem(itemNeeded._itemType, itemNeeded.ItemIDBasedOnItemType) == 1);
                   
                case ItemEnumIdentifier.TypesOfItem.consumable:
                    switch (consumableOperator)
                    {
                        // The configured number is the left operand, so lessThan passes when the
                        // owned amount exceeds it: with consumableItemMustBe 1, lessThan is true
                        // with 2 owned and false with 1, and majorThan passes only with 0 owned.
                        case Operators.lessThan:
                            return consumableItemMustBe < (SaveCharacterItemsData.Instance.AmountOfItem(itemNeeded._itemType, itemNeeded.ItemIDBasedOnItemType));
                     
                        case Operators.equalOrLessThan:
                            return consumableItemMustBe <= (SaveCharacterItemsData.Instance.AmountOfItem(itemNeeded._itemType, itemNeeded.ItemIDBasedOnItemType));

                        case Operators.equal:
                            return consumableItemMustBe == (SaveCharacterItemsData.Instance.AmountOfItem(itemNeeded._itemType, itemNeeded.ItemIDBasedOnItemType));
                        case Operators.equalOrMajorThan:
                            return consumableItemMustBe >= (SaveCharacterItemsData.Instance.AmountOfItem(itemNeeded._itemType, itemNeeded.ItemIDBasedOnItemType));

                        case Operators.majorThan:
                            return consumableItemMustBe > (SaveCharacterItemsData.Instance.AmountOfItem(itemNeeded._itemType, itemNeeded.ItemIDBasedOnItemType));

                        default:
                            Debug.LogError("error");
                            Debug.LogError("error");
                            return false;
                    }               
                    
            }
        }
        else
        {
            return true;
        }
        // Reached for item types other than key and consumable, which are never accessible.
        Debug.Log("no item need");
        return false;
    }
}

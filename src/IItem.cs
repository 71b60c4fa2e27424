/// <summary>
/// One held item of a category; SaveCharacterItemsData keeps one per enum value, indexed by ID.
/// </summary>
public interface IItem
{
    void AddItem(int amount);
    int GetAmount();
    void SetID(int enumValue);
    int GetEnumLenght();
    object GetItemID();
    ItemEnumIdentifier.TypesOfItem GetItemType();
}

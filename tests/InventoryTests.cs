/*
 * Each test starts a new game, picks up the key and berries, clears the corridor fight and opens
 * the inventory. Items are listed as buttons labelled with a name and a count, sorted into
 * category tabs. Using an item applies its effect and lowers the count, and an item's entry
 * disappears once none are left.
 */
using Xunit;

public class InventoryTests
{
    /// <summary>Holds the Cell Key, two berries and two bones, with 14 of 15 health.</summary>
    public InventoryTests()
    {
        Walk.StartGame();
        Play.Press("Search the straw", "Pick the berries", "Inspect the cell door", "Unlock the cell door", "Go to the corridor");
        Play.Press(Walk.ClearCorridor);
        Play.Press("Inventory");
    }

    [Fact]
    public void InventoryShowsItemsByTypeAndUseAppliesThem()
    {
        Assert.True(Play.Shows("Cell Key"));
        Play.Press("Consumables");
        // The open category's tab is disabled, while the other tabs stay pressable.
        Assert.False(Play.Button("Consumables").interactable);
        Assert.True(Play.Button("Keys").interactable);
        Assert.False(Play.Shows("Cell Key"));

        Play.Press("Berry x 2");
        Assert.Contains("A red berry. Eating it heals 5.", Play.Screen);
        // A berry heals 5, capped at the maximum: 14 + 5 = 19 becomes 15.
        Play.Press("Use");
        Assert.StartsWith("15/15", Play.Screen);
        Assert.True(Play.Shows("Berry x 1"));
        Play.Press("Use");

        // After the last berry no "x 0" entry remains, and the Use button goes away with the
        // selection.
        Assert.False(Play.Shows("Berry x 0"));
        Assert.False(Play.Shows("Use"));
        Play.Press("Miscellaneous", "Bone x 2", "Close");
        Assert.DoesNotContain("A small bone", Play.Screen);
    }

    [Fact]
    public void CharacterSheetShowsTheCharacterAndStats()
    {
        Play.Press("Character");

        Assert.Contains("Bob\nBlessed by Ordaricc\nLevel: 1\nMight: 2\nWickedness: 1\nBeauty: 1", Play.Screen);
    }

    [Fact]
    public void UsingAKeyKeepsOneEntry()
    {
        // Using the key must not add a second Cell Key entry to the list.
        Play.Press("Cell Key", "Use");

        Assert.Equal(1, Play.Count("Cell Key"));
    }

    [Fact]
    public void UsingAMiscellaneousItemCountsItAndUsedUpItLeaves()
    {
        Play.Press("Miscellaneous", "Bone x 2", "Use");
        Assert.Contains("Bone\nx 1", Play.Screen);

        // Standard error is captured, so any error logged while using the last bone would fail the
        // assertion below.
        string log = Play.ErrorOutput(() => Play.Press("Use"));

        Assert.False(Play.Shows("Bone x 0"));
        Assert.False(Play.Shows("Use"));
        Assert.DoesNotContain("Error", log);
    }
}

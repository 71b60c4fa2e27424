/*
 * Each test gets a freshly started game and drives it only by pressing buttons by their labels.
 * The tests then check the rendered screen text, along with a few singleton values such as
 * character stats, the blessing and saved item amounts. Rooms are reached by fixed sequences of
 * presses from Walk, so a room's buttons exist only once the sequence before them has finished.
 * Several tests also check that a prompt disappears once used, or comes back on a later visit.
 */
using UnityEngine;
using Xunit;
using static ItemEnumIdentifier.TypesOfItem;

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this constructor gives each test its own game
    /// that has just started in the first room.
    /// </summary>
    public GameTests()
    {
        Walk.StartGame();
    }

    [Fact]
    public void StartShowsTheCellForTheSavedSlotWithFullHealth()
    {
        // Reopening the menu resets and reloads it, so the two characters below go into separate
        // slots on a clean menu.
        Play.OpenMenu();
        Play.CreateCharacter("Bob", "Ordaricc");
        // Moving to the next slot before the second creation makes Start Game load that slot
        // rather than the first one.
        Play.Press("Next Character");
        Play.CreateCharacter("Ann", "Diano");

        Play.Press("Start Game");

        // The screen opens with health as current/max, then the numbered level-menu buttons, then
        // the room name and its text. The second character's name in that text shows that the
        // saved slot was loaded.
        Assert.StartsWith("15/15\n[0] Inventory\n[1] Character\n[2] Map\nCell\nYou wake up on cold stone, Ann.", Play.Screen);
        Assert.Equal(CharacterInfo.BlessingOf.Diano, CharactersInPosession.Instance.CurrentCharacterInfo.blessedBy);
    }

    [Fact]
    public void RoomsShowTheirDescriptionsAndFreeWays()
    {
        Play.Press(Walk.ToCorridor);
        // Running from the corridor fight returns to the cell, which shows its return message
        // instead of the wake-up text.
        Play.Press("Run Away");
        Assert.Contains("You step back into your old cell.", Play.Screen);

        // Square-bracketed words in a message are expected to render wrapped in a green color tag,
        // as the assertion after the next press checks.
        RoomUILoader.Instance.DisplayMessage(null, "A narrow tunnel. Someone scratched [YHARRWYN] on a wall.");
        Play.Press("Crawl into the tunnel");
        Assert.Contains("Tunnel\nA narrow tunnel. Someone scratched <color=green>YHARRWYN</color> on a wall.", Play.Screen);

        Play.Press("Go back to the cell");
        // Coming back from the tunnel shows the cell's wake-up text again, and the earlier return
        // message no longer appears.
        Assert.Contains("You wake up on cold stone, Bob.", Play.Screen);
        Assert.DoesNotContain("You step back into your old cell.", Play.Screen);
    }

    [Fact]
    public void TextPromptsAddTextGiveItemsAndShowTheirChildPromptsAgainOnALaterVisit()
    {
        Play.Press("Search the straw");

        Assert.Contains("Under the straw lies a rusty key.", Play.Screen);
        // Used prompts are removed, and their child prompt appears in their place.
        Assert.False(Play.Shows("Search the straw"));
        Assert.True(Play.Shows("Pick the berries"));
        Assert.Equal(1, Walk.Amount(key, KeyItemsClass.KeyItems.startingPrisonCellKey));
        // Leaving to the corridor and running back is the later visit, after which the berry
        // prompt must still be offered.
        Play.Press("Inspect the cell door", "Unlock the cell door", "Go to the corridor", "Run Away");
        Play.Press("Pick the berries");
        // The berry prompt is expected to add two berries to the saved items.
        Assert.Equal(2, Walk.Amount(consumable, ConsumableItemsClass.ConsumableItems.berry));
        Assert.False(Play.Shows("Pick the berries"));
    }

    [Fact]
    public void PromptsUnlockARoomAndAddAStat()
    {
        Walk.ToGuardRoom();
        Play.Press("Drink from the well");
        // Drinking raises maximum health from 15 to 20, and the prompt stays available for further
        // use.
        Assert.Equal(20, CharacterStats.Instance._maxHealth);
        Assert.True(Play.Shows("Drink from the well"));
        Play.Press("Go back to the corridor", "Go to the crossing", "Attack the guard", "Fight", "Attack", "Attack", "End");

        Play.Press("Look around");

        Assert.Contains("A narrow path leads down the cliff.", Play.Screen);
        Assert.True(Play.Shows("Climb down the path"));
    }

    [Fact]
    public void LockedDoorsAreInspectedUnlockedWithTheKeyAndStayOpen()
    {
        Play.Press("Inspect the cell door");
        Assert.Contains("The cell door is locked.", Play.Screen);
        Play.Press("Unlock the cell door");
        Assert.Contains("You have no key for this door.", Play.Screen);
        Play.Press("Search the straw", "Unlock the cell door");
        Assert.Contains("The key turns and the door opens.", Play.Screen);

        Play.Press("Go to the corridor", "Run Away");

        // The unlocked door stays open, so the way to the corridor is still offered after running
        // away.
        Assert.True(Play.Shows("Go to the corridor"));
        Play.Press("Go to the corridor", "Fight", "Attack", "Attack", "End");
        Assert.Contains("The cell door stands open.", Play.Screen);
        Play.Press("Go back to the cell");
        Assert.Contains("Cell\n", Play.Screen);
    }

    [Fact]
    public void EnteringTheCorridorShowsTheCellsHiddenWay()
    {
        // The tunnel is hidden until the corridor has been entered at least once.
        Assert.False(Play.Shows("Crawl into the tunnel"));

        Play.Press(Walk.ToCorridor);
        Play.Press("Run Away");

        Assert.True(Play.Shows("Crawl into the tunnel"));
    }

    [Fact]
    public void CrossingLeadsByTheItemsHeld()
    {
        Walk.ToGuardRoom();
        Assert.Contains("Guard Room\n", Play.Screen);

        Play.Press(Walk.BeatTheGuard);

        Assert.Contains("Gate\n", Play.Screen);
    }

    [Fact]
    public void EnteringRoomsAddsStatsDealsDamageAndKills()
    {
        Play.Press(Walk.ToCorridor);
        // Entering the corridor alone is expected to set might to 2.
        Assert.Equal(2, CharacterStats.Instance._might);
        Play.Press(Walk.ClearCorridor);
        // Clearing the corridor fight costs one health: 15 becomes 14.
        Assert.Contains("14/15", Play.Screen);

        Play.Press("Go to the crossing");
        // Entering the crossing deals 2 more damage: 14 becomes 12.
        Assert.Contains("12/15", Play.Screen);
        Play.Press(Walk.BeatTheGuard);
        Play.Press("Look around", "Climb down the path");

        Assert.Contains("You Died", Play.Screen);
    }

    [Fact]
    public void LevelMenuButtonsOpenTheirPanelAndGoBack()
    {
        Play.Press("Inventory");
        Assert.True(Play.Shows("Consumables"));
        Assert.False(Play.Shows("Search the straw"));
        Play.Press("Character");
        Assert.Contains("Blessed by Ordaricc", Play.Screen);
        // Pressing the open panel's button a second time closes it and shows the room prompts
        // again.
        Play.Press("Character");
        Assert.True(Play.Shows("Search the straw"));
        Play.Press("Map");
        Assert.True(Play.Shows("Add Room"));
        Play.Press("Map");
        Assert.True(Play.Shows("Search the straw"));
    }
}

/*
 * Plays whole fights through the Walk and Play helpers. Walk.StartGame in the constructor begins a
 * fresh game before every test, Play.Press takes button labels in order, and Play.Screen holds the
 * text on screen. The tests cover victory with loot, running away, a fight started from a prompt,
 * choosing a target in an arena room, death with restart, and moving on to the next created
 * character.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static ItemEnumIdentifier.TypesOfItem;

public class FightTests
{
    public FightTests()
    {
        Walk.StartGame();
    }

    [Fact]
    public void VictoryClearsTheRoomAddsTheLootAndEndReturnsToIt()
    {
        Play.Press(Walk.ToCorridor);
        Assert.Contains("You will fight:\n\n- Rat x 2", Play.Screen);

        Play.Press("Fight", "Attack", "Attack");

        // Each of the two rats drops its own bone and they are listed separately, so the inventory
        // count is 1 + 1 = 2.
        Assert.Contains("You cleared the room\n\nLooted:\n\n- Bone x 1\n\n- Bone x 1", Play.Screen);
        Assert.Equal(2, Walk.Amount(miscellaneous, MiscellaneousItemsClass.MiscellaneousItems.bone));
        Play.Press("End");
        Assert.Contains("The rats lie still.", Play.Screen);
        Play.Press("Go back to the cell", "Go to the corridor");
        Assert.Contains("The rats lie still.", Play.Screen);
        // The cleared corridor no longer offers a Fight button when the player comes back.
        Assert.False(Play.Shows("Fight"));
        // Equal names are grouped in the order they first appear: "Cell Key", "Key", "Key" becomes
        // "Cell Key x 1" and "Key x 2".
        Assert.Equal(new List<string> { "Cell Key x 1", "Key x 2" }, StringArranger.GetNamesNumberedGeneric(new List<string> { "Cell Key", "Key", "Key" }));
    }

    [Fact]
    public void RunAwayGoesBackAndTheFightWaitsOnReturn()
    {
        Play.Press(Walk.ToCorridor);

        Play.Press("Run Away");

        Assert.Contains("Cell\n", Play.Screen);
        Play.Press("Go to the corridor");
        Assert.Contains("- Rat x 2", Play.Screen);
        // Running away leaves might at 3.
        Assert.Equal(3, CharacterStats.Instance._might);
        Play.Press("Fight", "Attack");
        // A single attack in the resumed fight moves it on to round 2.
        Assert.Contains("Round 2", Play.Screen);
    }

    [Fact]
    public void AFightStartedByAPromptOffersRunAwayByItsOwnSetting()
    {
        Walk.ToGuardRoom();

        Play.Press("Attack the guard", "Run Away");

        Assert.Contains("Corridor\n", Play.Screen);
    }

    [Fact]
    public void AChosenTargetIsAttackedAndEachEncounterDropsItsOwnLoot()
    {
        Play.Press(Walk.ToCorridor);
        Play.Press("Fight", "Attack", "Attack", "End");
        RoomManager.Instance.LoadRoom((Room)Resources.Load("Test Rooms/Arena"));
        Play.Press("Fight", "Rat 2/2");
        Assert.True(Play.Button("Guard 4/4").interactable);

        Play.Press("Attack");
        // The chosen rat takes 2 damage and dies from that one attack.
        Assert.Contains("You attacked: Rat for 2 damage\n\nRat died", Play.Screen);
        Play.Press("Attack", "Attack");

        Assert.Equal(1, Walk.Amount(weapon, WeaponItemsClass.WeaponItems.sword));
        // The corridor fight gave 2 bones and the arena adds one more, so 2 + 1 = 3; the arena
        // also gives one sword and no prison key.
        Assert.Equal(3, Walk.Amount(miscellaneous, MiscellaneousItemsClass.MiscellaneousItems.bone));
        Assert.Equal(0, Walk.Amount(key, KeyItemsClass.KeyItems.prisonKey));
    }

    [Fact]
    public void DeathLocksTheTopButtonsAndRestartKeepsTheCharacter()
    {
        Walk.ToGuardRoom();

        Play.Press("Touch the idol");

        Assert.Contains("You Died", Play.Screen);
        // While the death screen is shown, the top Inventory button cannot be used; Restart brings
        // back full health and the same character, and the button works again.
        Assert.False(Play.Button("Inventory").interactable);
        Play.Press("Restart");
        Assert.Contains("15/15", Play.Screen);
        Assert.Contains("You wake up on cold stone, Bob.", Play.Screen);
        Assert.True(Play.Button("Inventory").interactable);
    }

    [Fact]
    public void NextCharacterOnDeathRestartsWithTheNextOne()
    {
        Play.OpenMenu();
        Play.CreateCharacter("Bob", "Ordaricc");
        Play.Press("Next Character");
        Play.CreateCharacter("Ann", "Diano");
        Play.Press("Next Character", "Next Character", "Start Game");
        Walk.ToGuardRoom();
        Play.Press("Touch the idol");

        // Next Character on the death screen starts the game again with Ann.
        Play.Press("Next Character");

        Assert.Contains("You wake up on cold stone, Ann.", Play.Screen);
    }
}

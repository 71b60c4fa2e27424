/*
 * Each test starts from a freshly reset main menu. The tests check which buttons are pressable
 * through character creation, slot cycling and loading the game. The chosen slot is read back from
 * PlayerPrefs, and button sounds and opened addresses are checked through what reaches standard
 * error.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MainMenuTests
{
    public MainMenuTests()
    {
        Play.OpenMenu();
    }

    [Fact]
    public void MenuOpensWithVersionAndOnlyCreateCharacterOn()
    {
        // The version string is the first line of the menu screen.
        Assert.StartsWith("v1.0.0\n", Play.Screen);
        Assert.False(Play.Button("Start Game").interactable);
        Assert.False(Play.Button("Characters").interactable);
        Assert.True(Play.Button("Create Character").interactable);
    }

    [Fact]
    public void CreatingACharacterNeedsANameAndABlessing()
    {
        Play.Press("Create Character", "Ordaricc");
        Assert.Contains("I am Ordaricc", Play.Screen);
        // Confirm needs both a blessing and a non-empty name, and clearing the name disables it
        // again.
        Assert.False(Play.Button("Confirm").interactable);
        Play.Type("Bob");
        Assert.True(Play.Button("Confirm").interactable);
        Play.Type("");
        Assert.False(Play.Button("Confirm").interactable);
        Play.Type("Bob");

        Play.Press("Confirm");

        Assert.True(Play.Button("Start Game").interactable);
        Assert.True(Play.Button("Characters").interactable);
        Assert.False(Play.Button("Create Character").interactable);
        Assert.Equal("Bob", CharactersInPosession.Instance.GetCharacter(CharactersInPosession.CharacterNumber.one).characterName);
        Play.Press("Next Character", "Create Character");
        // The blessing used by the first slot stays disabled in the new slot, even after another
        // blessing is picked.
        Assert.False(Play.Button("Ordaricc").interactable);
        Play.Press("Abnammu");
        Assert.False(Play.Button("Ordaricc").interactable);
    }

    [Fact]
    public void CharactersShowCreatedSlotsAndOpenTheirInfo()
    {
        Play.CreateCharacter("Bob", "Ordaricc");

        Play.Press("Characters");

        Assert.True(Play.Button("Bob").interactable);
        // An empty slot shows as a disabled "Missing" button.
        Assert.False(Play.Button("Missing").interactable);
        Play.Press("Bob");
        Assert.Contains("Bob\nBlessed by Ordaricc", Play.Screen);
        Play.Press("Back");
        Assert.True(Play.Shows("Bob"));
    }

    [Fact]
    public void NextCharacterCyclesTheSlotsAndSavesTheChoice()
    {
        Play.CreateCharacter("Bob", "Ordaricc");

        Play.Press("Next Character");

        Assert.Equal(1, PlayerPrefs.GetInt("currentCharacterPref"));
        Assert.False(Play.Button("Start Game").interactable);
        Assert.True(Play.Button("Create Character").interactable);
        Play.Press("Next Character", "Next Character");
        // The slot index starts at 0, and two more presses from 1 land back on 0, so the cycle
        // here spans three slots.
        Assert.Equal(0, PlayerPrefs.GetInt("currentCharacterPref"));
        Assert.True(Play.Button("Start Game").interactable);
    }

    [Fact]
    public void StartGameLoadsTheGameWithTheCharactersKept()
    {
        Play.CreateCharacter("Bob", "Ordaricc");

        Play.Press("Start Game");

        // Build index 1 is the game scene, and the created character survives the load.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("Bob", CharactersInPosession.Instance.CurrentCharacterInfo.characterName);
    }

    [Fact]
    public void WebsiteOpensTheAddressAndCreateCharacterPlaysClick()
    {
        Assert.Contains("OpenURL https://games.example/oee", Play.ErrorOutput(() => Play.Press("Website")));
        Assert.Contains("Play click", Play.ErrorOutput(() => Play.Press("Create Character")));
        // Asking for an unknown clip name logs an error instead of playing a sound.
        Assert.Contains("Error: Trying to play non existing clip: bang", Play.ErrorOutput(() => AudioManager.Instance.PlayClip("bang")));
    }
}

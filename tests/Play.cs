/*
 * Play drives the game as a player would, loading scene 0 after a reset and finding controls on
 * screen by their label. After every press or typed text it runs the game until idle, so each
 * effect has settled before the next press or assertion. Walk builds on Play with fixed label
 * sequences through the first rooms, and reads item amounts from the saved character items.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>Plays the game as the terminal does: the start's scenes, buttons pressed by their label.</summary>
static class Play
{
    public static void OpenMenu()
    {
        // State is reset before scenes are registered and loaded, so nothing carries over from an
        // earlier test.
        StandIn.Reset();
        Scenes.AddToBuild();
        SceneManager.LoadScene(0);
        StandIn.RunUntilIdle();
    }

    public static string Screen => Program.Screen();

    /// <summary>
    /// Takes the first button with that label; if none is found it throws and includes the current
    /// screen, so a failing test shows what was shown instead.
    /// </summary>
    public static Button Button(string label) => Program.Controls().OfType<Button>().FirstOrDefault(button => Program.Label(button) == label)
        ?? throw new InvalidOperationException($"No button '{label}' on screen:\n{Screen}");

    /// <summary>
    /// Counts every button with an equal label, so tests can check for duplicate entries as well as
    /// absence.
    /// </summary>
    public static int Count(string label) => Program.Controls().OfType<Button>().Count(button => Program.Label(button) == label);

    public static bool Shows(string label) => Count(label) > 0;

    public static void Press(params string[] labels)
    {
        foreach (string label in labels)
        {
            // Buttons take no text, so an empty string is passed when using them.
            Program.Use(Button(label), "");
            StandIn.RunUntilIdle();
        }
    }

    public static void Type(string text)
    {
        // Types into the first input field on screen; screens shown here have at most one.
        Program.Use(Program.Controls().OfType<TMP_InputField>().First(), text);
        StandIn.RunUntilIdle();
    }

    public static void CreateCharacter(string name, string blessing)
    {
        Press("Create Character");
        Type(name);
        Press(blessing, "Confirm");
    }

    /// <summary>What the action writes to standard error (logs, clips played, addresses opened).</summary>
    public static string ErrorOutput(Action action)
    {
        TextWriter error = Console.Error;
        StringWriter captured = new StringWriter();
        Console.SetError(captured);
        try
        {
            action();
        }
        finally
        {
            // Standard error is restored in finally, so a throwing action cannot leave later
            // output captured.
            Console.SetError(error);
        }
        return captured.ToString();
    }
}

/// <summary>Ways through the shipped rooms, as button labels.</summary>
static class Walk
{
    /// <summary>
    /// The straw must be searched before unlocking, because the door needs the key found there.
    /// </summary>
    public static readonly string[] ToCorridor = { "Search the straw", "Inspect the cell door", "Unlock the cell door", "Go to the corridor" };
    public static readonly string[] ClearCorridor = { "Fight", "Attack", "Attack", "End" };
    public static readonly string[] BeatTheGuard = { "Attack the guard", "Fight", "Attack", "Attack", "End" };

    /// <summary>A character Bob blessed by Ordaricc, in the game's first room.</summary>
    public static void StartGame()
    {
        Play.OpenMenu();
        Play.CreateCharacter("Bob", "Ordaricc");
        Play.Press("Start Game");
    }

    public static void ToGuardRoom()
    {
        Play.Press(ToCorridor);
        Play.Press(ClearCorridor);
        Play.Press("Go to the crossing");
    }

    public static void ToGate()
    {
        ToGuardRoom();
        Play.Press(BeatTheGuard);
    }

    /// <summary>
    /// Item ids are passed as object because each item type uses its own enum.
    /// </summary>
    public static int Amount(ItemEnumIdentifier.TypesOfItem itemType, object itemID) => SaveCharacterItemsData.Instance.AmountOfItem(itemType, itemID);
}

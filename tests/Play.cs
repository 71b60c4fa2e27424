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
        StandIn.Reset();
        Scenes.AddToBuild();
        SceneManager.LoadScene(0);
        StandIn.RunUntilIdle();
    }

    public static string Screen => Program.Screen();

    public static Button Button(string label) => Program.Controls().OfType<Button>().FirstOrDefault(button => Program.Label(button) == label)
        ?? throw new InvalidOperationException($"No button '{label}' on screen:\n{Screen}");

    public static bool Shows(string label) => Program.Controls().OfType<Button>().Any(button => Program.Label(button) == label);

    public static void Press(params string[] labels)
    {
        foreach (string label in labels)
        {
            Program.Use(Button(label), "");
            StandIn.RunUntilIdle();
        }
    }

    public static void Type(string text)
    {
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
            Console.SetError(error);
        }
        return captured.ToString();
    }
}

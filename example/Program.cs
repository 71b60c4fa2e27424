using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: fills the scene list with the two scene builders, loads scene 0, then lets a player
/// use the game from a terminal.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.AddToBuild();
        SceneManager.LoadScene(0);
        while (true)
        {
            Try(() => StandIn.RunUntilIdle());
            Console.WriteLine(Screen());
            Console.Write("> ");
            string line = Console.ReadLine();
            if (line == null || line.Trim() == "q")
            {
                return;
            }
            string[] parts = line.Trim().Split(' ', 2);
            List<Selectable> controls = Controls();
            if (int.TryParse(parts[0], out int number) && number >= 0 && number < controls.Count)
            {
                Try(() => Use(controls[number], parts.Length > 1 ? parts[1] : ""));
            }
        }
    }

    static void Try(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    /// <summary>A button is clicked; an input field gets the text typed into it; a slider, the number.</summary>
    public static void Use(Selectable control, string text)
    {
        if (control is TMP_InputField inputField)
        {
            inputField.text = text;
        }
        else if (control is Slider slider)
        {
            if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
            {
                slider.value = value;
            }
        }
        else
        {
            ((Button)control).Click();
        }
    }

    /// <summary>Every active GameObject, parents first.</summary>
    static IEnumerable<GameObject> Active(Transform transform)
    {
        if (!transform.gameObject.activeInHierarchy)
        {
            yield break;
        }
        yield return transform.gameObject;
        foreach (Transform child in transform)
        {
            foreach (GameObject gameObject in Active(child))
            {
                yield return gameObject;
            }
        }
    }

    static IEnumerable<GameObject> Active() => SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(root => Active(root.transform));

    /// <summary>The active buttons, input fields and sliders, numbered as the screen shows them.</summary>
    public static List<Selectable> Controls() => Active().Select(gameObject => (Selectable)gameObject.GetComponent<Button>() ?? (Selectable)gameObject.GetComponent<TMP_InputField>()
        ?? gameObject.GetComponent<Slider>())
        .Where(control => control != null).ToList();

    static bool IsLabel(Transform transform)
    {
        for (Transform parent = transform.parent; parent != null; parent = parent.parent)
        {
            if (parent.GetComponent<Button>() != null)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>A button's label: the texts under it.</summary>
    public static string Label(Button button) => string.Join(" ", Active(button.transform).Select(gameObject => gameObject.GetComponent<TextMeshProUGUI>())
        .Where(text => text != null && text.text != "").Select(text => text.text));

    /// <summary>
    /// Every active text, button (marked when not interactable), input field and slider, and every enabled
    /// line with its two points.
    /// </summary>
    public static string Screen()
    {
        List<string> lines = new List<string>();
        List<Selectable> controls = Controls();
        foreach (GameObject gameObject in Active())
        {
            Button button = gameObject.GetComponent<Button>();
            TMP_InputField inputField = gameObject.GetComponent<TMP_InputField>();
            Slider slider = gameObject.GetComponent<Slider>();
            TextMeshProUGUI text = gameObject.GetComponent<TextMeshProUGUI>();
            LineRenderer line = gameObject.GetComponent<LineRenderer>();
            if (button != null)
            {
                lines.Add($"[{controls.IndexOf(button)}] {Label(button)}{(button.interactable ? "" : " (off)")}");
            }
            else if (inputField != null)
            {
                lines.Add($"[{controls.IndexOf(inputField)}] input: {inputField.text}");
            }
            else if (slider != null)
            {
                lines.Add($"[{controls.IndexOf(slider)}] slider: {slider.value.ToString(CultureInfo.InvariantCulture)}");
            }
            else if (text != null && text.text.Trim() != "" && !IsLabel(gameObject.transform))
            {
                lines.Add(text.text.Trim());
            }
            if (line != null && line.enabled)
            {
                lines.Add($"line {line.GetPosition(0)} - {line.GetPosition(1)}");
            }
        }
        return string.Join("\n", lines);
    }
}

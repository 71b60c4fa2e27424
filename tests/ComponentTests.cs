using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's state (objects, scenes, clock) is one for the whole run.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ComponentTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this Reset runs before each one and no
    /// object, Invoke or pref carries over from an earlier test.
    /// </summary>
    public ComponentTests()
    {
        StandIn.Reset();
    }

    /// <summary>
    /// GetType().GetField only finds private fields declared on the runtime type itself, not on a
    /// base class; a name that is not found gives null, and the SetValue call then throws a
    /// NullReferenceException.
    /// </summary>
    static void SetField(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    [Fact]
    public void OnTapDoInvokesItsEventOnAClickFrameOnly()
    {
        OnTapDo onTap = new GameObject("Tap").AddComponent<OnTapDo>();
        int taps = 0;
        ((UnityEvent)typeof(OnTapDo).GetField("eventToCallOnTap", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(onTap)).AddListener(() => taps++);

        // With no press the frame raises nothing; the press counts for the frame right after it,
        // and the next frame without a press leaves the count at 1.
        StandIn.RunFrame();
        Assert.Equal(0, taps);
        Input.PressMouseButton(0);
        StandIn.RunFrame();
        Assert.Equal(1, taps);
        StandIn.RunFrame();
        Assert.Equal(1, taps);
    }

    [Fact]
    public void MyVerticalLayoutPutsEachObjectAtThePreviousPlusOffset()
    {
        MyVerticalLayout layout = new GameObject("Layout").AddComponent<MyVerticalLayout>();
        SetField(layout, "offset", new Vector3(0, -2, 0));
        GameObject first = new GameObject("First"), second = new GameObject("Second");
        first.transform.position = new Vector3(3, 5, 0);

        // The first object keeps (3, 5) and becomes the reference, so the second lands at (3, 5) +
        // (0, -2) = (3, 3).
        layout.MoveTransform(first);
        layout.MoveTransform(second);

        Assert.Equal((3f, 5f), (first.transform.position.x, first.transform.position.y));
        Assert.Equal((3f, 3f), (second.transform.position.x, second.transform.position.y));
    }

    [Fact]
    public void StaticCopyComponentCopiesWritablePublicProperties()
    {
        Scrollbar original = new GameObject("Original").AddComponent<Scrollbar>();
        original.value = 0.25f;
        original.interactable = false;

        // This AddComponent overload takes an existing component; value 0.25 and interactable
        // false carry over, and NotSame shows that a new component was made, not the same one
        // reused.
        Scrollbar copy = new GameObject("Copy").AddComponent(original);

        Assert.Equal(0.25f, copy.value);
        Assert.False(copy.interactable);
        Assert.NotSame(original, copy);
    }

    [Fact]
    public void SingletonHolderKeepsItsObjectsAndSceneFunctionsLoadsTheNextScene()
    {
        GameObject kept = null, other = null, holderObject = null;
        int loadedScene = -1;
        SceneManager.scenesInBuild.Clear();
        SceneManager.scenesInBuild.Add(() =>
        {
            loadedScene = 0;
            kept = new GameObject("Kept");
            other = new GameObject("Other");
            holderObject = new GameObject("Holder");
            // The holder is added while its object is inactive, and the object is activated only
            // after both fields are set, so the fields are in place before it becomes active.
            holderObject.SetActive(false);
            SingletonHolder holder = holderObject.AddComponent<SingletonHolder>();
            SetField(holder, "gameObjectsToNotDestroyOnLoad", new[] { kept });
            SetField(holder, "alsoKeepThis", true);
            holderObject.AddComponent<SceneFunctions>();
            holderObject.SetActive(true);
        });
        SceneManager.scenesInBuild.Add(() => loadedScene = 1);
        SceneManager.LoadScene(0);
        StandIn.RunUntilIdle();

        // From scene 0, adding 1 asks for build index 0 + 1 = 1, and the second builder sets
        // loadedScene to 1 once RunUntilIdle lets the end-of-frame load happen.
        holderObject.GetComponent<SceneFunctions>().LoadSceneByAddingIndex(1);
        StandIn.RunUntilIdle();

        Assert.Equal(1, loadedScene);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        // Destroyed objects are checked with == null rather than Assert.Null; the listed object
        // and the holder survive the load, while Other, which nothing keeps, is destroyed.
        Assert.True(kept != null && holderObject != null);
        Assert.True(other == null);
    }

    [Fact]
    public void PhoneNumberValidatorFormatsDigitsAndRefusesLetters()
    {
        TMP_PhoneNumberValidator validator = new TMP_PhoneNumberValidator();
        string text = "";
        int pos = 0;

        // text and pos are passed by ref and updated on every call, so each digit builds on the
        // ones before; each digit that is accepted is returned unchanged.
        foreach (char digit in "1234567890")
        {
            Assert.Equal(digit, validator.Validate(ref text, ref pos, digit));
        }

        Assert.Equal("(123) 456-7890", text);
        // A letter is refused with '\0' and leaves the text as it was.
        Assert.Equal('\0', validator.Validate(ref text, ref pos, 'a'));
        Assert.Equal("(123) 456-7890", text);
    }

    [Fact]
    public void MoveScrollbarContextCommandSetsItsScrollbar()
    {
        GameObject gameObject = new GameObject("Scroll");
        Scrollbar scrollbar = gameObject.AddComponent<Scrollbar>();
        DEBUG_MOVESCROLLBAR mover = gameObject.AddComponent<DEBUG_MOVESCROLLBAR>();
        mover.newValue = 0.75f;

        // Single throws unless exactly one non-public instance method has [ContextMenu]; it is
        // invoked with no arguments, and 0.75 is inside the scrollbar's 0 to 1 range, so no
        // clamping occurs.
        typeof(DEBUG_MOVESCROLLBAR).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
            .Single(method => method.GetCustomAttribute<ContextMenu>() != null).Invoke(mover, null);

        Assert.Equal(0.75f, scrollbar.value);
    }
}

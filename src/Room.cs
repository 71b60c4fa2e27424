/*
 * Room assets hold a room's descriptions, exits, prompts and on-enter effects, and build their
 * options through RoomUILoader's shared pool of buttons. RoomManager first has RoomUILoader draw
 * the room, which calls LoadUI unless a fight is about to start, and then runs OnEnterFunctions.
 * Progress such as inspected, deleted or unlocked is not stored here; it is read from SaveRoomData
 * by passing the prompt object itself, so rebuilding the UI restores earlier choices. Buttons
 * reach RoomManager.LoadRoom through captured lambdas.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[System.Serializable]
[CreateAssetMenu(fileName = "Room", menuName = "Create Scriptable/Rooms/Room")]
public class Room : RoomsParentClass
{
    public enum Kingdoms
    {
        notSet,
        might,
        wisdom,
        beauty
    }
    [SerializeField] Kingdoms kingdom;
    public Kingdoms _kingdom { get { return kingdom; } }
    [SerializeField] string roomName;
    public string _roomName { get { return roomName; } }

    /// <summary>
    /// RoomManager checks this only when no fight is about to start, after the UI and the on-enter
    /// effects have run.
    /// </summary>
    [SerializeField] bool dieOnEnter = false;
    public bool _dieOnEnter { get { return dieOnEnter; } }
    [SerializeField] RoomDescription[] roomDescriptions;
    public RoomDescription[] _roomDescriptions { get { return roomDescriptions; } }

    [Space]
    [SerializeField] UnityEvent onEnterRoomEvents;
    [SerializeField] AddStatToCharacter addStatOnEnter;

    [Space]
    [SerializeField] OutOfCombatDamageRoom outOfCombatDamage;
    public OutOfCombatDamageRoom _outOfCombatDamage { get { return outOfCombatDamage; } }

    [Space]
    [SerializeField] ExplorableRoomInput[] roomsYouCanGoToFreely;
    public ExplorableRoomInput[] _roomsYouCanGoToFreely { get { return roomsYouCanGoToFreely; } }

    [Space]
    [SerializeField] TextPrompt[] prompts;
    public TextPrompt[] _prompts { get { return prompts; } }

    [Space]
    [SerializeField] LockedRoom[] lockedRooms;
    public LockedRoom[] _lockedRooms { get { return lockedRooms; } }

    [Space]
    [SerializeField] HiddenPrompt[] hiddenPrompts;
    public HiddenPrompt[] _hidenPrompts { get { return hiddenPrompts; } }

    [Space]
    [SerializeField] FightRoom fightRoomData;
    public FightRoom _fightRoomData { get { return fightRoomData; } }
    /// <summary>
    /// When true, RoomUILoader draws the name and description but skips LoadUI, so no option
    /// buttons appear.
    /// </summary>
    public bool AboutToFight // if fightEnemiesOnEnter is true and IsRoomCleared is false this is true
    {
        get
        {
            return _fightRoomData._fightEnemiesOnEnter && !_fightRoomData.IsRoomCleared;
        }
    }

    /// <summary>
    /// Descriptions are shown in array order when their entrance requirements are met; the first
    /// met one that overrides stops the loop, but those shown before it stay. Example: [A met, B
    /// met and overriding, C met] shows A and B only.
    /// </summary>
    public void DisplayRoomDescriptions()
    {
        foreach (RoomDescription r in roomDescriptions)
        {
            if (r.GetDescription(out string roomDescriptionOut, out bool overridesOtherDescriptions))
            {
                RoomUILoader.Instance.DisplayMessage(null, roomDescriptionOut, 1f);
                if (overridesOtherDescriptions)
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Runs in this order: inspector events, the stat gain, then out-of-combat damage.
    /// </summary>
    public void OnEnterFunctions()
    {
        onEnterRoomEvents?.Invoke();
        addStatOnEnter.TryAddStat();
        TryTakeDamageOnEnter();
    }
    void TryTakeDamageOnEnter()
    {
        if (outOfCombatDamage != null)
        {
            outOfCombatDamage.TryTakeDamage();
        }
    }

    /// <summary>
    /// GetAButton hands out the first inactive button, so this call order sets the on-screen order:
    /// free exits, prompts, locked rooms, hidden prompts.
    /// </summary>
    public void LoadUI()
    {
        LoadFreeRooms();
        LoadPrompts(prompts);
        LoadLockedRooms();
        LoadHiddenPrompts();
    }

    void LoadFreeRooms()
    {
        for (int i = 0; i < roomsYouCanGoToFreely.Length; i++)
        {
            // Copying the element into a local gives each lambda its own room; capturing i would
            // make every button read the final value of i.
            ExplorableRoomInput currentFreeroomInI = roomsYouCanGoToFreely[i];
            RoomUILoader.Instance.AddButton(currentFreeroomInI._buttonInputText, () => { RoomManager.Instance.LoadRoom(currentFreeroomInI._roomToGoTo); });
        }
    }
    void LoadHiddenPrompts()
    {
        foreach (HiddenPrompt h in hiddenPrompts)
        {
            h.LoadHiddenPrompt();
        }
    }
    /// <summary>
    /// Recursive: a prompt that is not deleted gets a button, while a deleted one adds its text to
    /// the description instead. Either way its unlocked room and, once inspected, its child prompts
    /// are restored, so reopening a room rebuilds every branch revealed so far.
    /// </summary>
    void LoadPrompts(TextPrompt[] promptsToLoad)
    {
        for (int i = 0; i < promptsToLoad.Length; i++)
        {
            TextPrompt currentTextPrompt = promptsToLoad[i];

            if (!currentTextPrompt.IsPromptDeleted)
            {
                Button buttonToLoad = RoomUILoader.Instance.GetAButton();
                RoomUILoader.Instance.ChangeButtonText(buttonToLoad, currentTextPrompt._promptText);
                // The press event is added first, so the prompt's own effects, including hiding
                // its button, run before its child prompts are loaded by the next listener.
                buttonToLoad.onClick.AddListener(delegate { currentTextPrompt.OnTextPromtButtonPressEvent(buttonToLoad); });

                buttonToLoad.onClick.AddListener(delegate { LoadPrompts(currentTextPrompt._promptsToUnlock); });
            }
            else
            {
                RoomUILoader.Instance.DisplayMessage(null, currentTextPrompt._textToShowThatAddsToRoomDescription, 1f);
            }

            // Restores the exit to a room that this prompt unlocked on an earlier visit.
            if (currentTextPrompt._unlocksARoom && currentTextPrompt.IsRoomUnlocked)
            {
                RoomUILoader.Instance.AddButton(currentTextPrompt._roomToUnlockButtonTextOnceItIsUnlocked,
                () => { RoomManager.Instance.LoadRoom(currentTextPrompt._roomToUnlock); });
            }
            if (currentTextPrompt.HasBeenInspected)
            {
                LoadPrompts(currentTextPrompt._promptsToUnlock);
            }
        }
    }
    /// <summary>
    /// Each locked room always takes a button, with three states: not yet inspected shows only the
    /// first-time button text; inspected but locked also adds the first description; unlocked adds
    /// both descriptions and the unlocked button text.
    /// </summary>
    void LoadLockedRooms()
    {
        for (int i = 0; i < lockedRooms.Length; i++)
        {
            LockedRoom currentLockedRoom = lockedRooms[i];
            Button buttonToLoad = RoomUILoader.Instance.GetAButton();
            buttonToLoad.onClick.AddListener(delegate { currentLockedRoom.OnPressThisButtonEvents(buttonToLoad); });

            if (!currentLockedRoom.HasBeenInspected)
            {
                RoomUILoader.Instance.ChangeButtonText(buttonToLoad, currentLockedRoom._buttonTextFirstTime);
            }
            else if (!currentLockedRoom.IsUnlocked)
            {
                RoomUILoader.Instance.DisplayMessage(null, currentLockedRoom._roomDescriptionTextFirstTime, 1f);
                RoomUILoader.Instance.ChangeButtonText(buttonToLoad, currentLockedRoom._buttonTextAfterInspecting);
            }
            else
            {
                // The first description uses scroll target 0 and the unlocking text uses 1, so the
                // view moves on the second message.
                RoomUILoader.Instance.DisplayMessage(null, currentLockedRoom._roomDescriptionTextFirstTime);
                RoomUILoader.Instance.DisplayMessage(null, currentLockedRoom._roomDescriptionTextWhenUnlocking, 1f);
                RoomUILoader.Instance.ChangeButtonText(buttonToLoad, currentLockedRoom._buttonTextWhenUnlocked);
            }
        }
    }

    /// <summary>
    /// The concrete override that lets RoomManager resolve any RoomsParentClass to a Room.
    /// </summary>
    public override Room GetRoom()
    {
        return this;
    }

    /// <summary>
    /// Only saves the flag and throws on an index outside hiddenPrompts; the button appears when
    /// LoadUI next runs.
    /// </summary>
    public void UnlockHiddenPrompt(int promptNumber)
    {
        hiddenPrompts[promptNumber].Unlock();
    }
}

[System.Serializable]
public class ExplorableRoomInput
{
    [SerializeField] RoomsParentClass roomToGoTo;
    public RoomsParentClass _roomToGoTo { get { return roomToGoTo; } }

    /// <summary>
    /// Default label, used as is unless set in the inspector.
    /// </summary>
    [SerializeField] string buttonInputText = "Go to: ";
    public string _buttonInputText { get { return buttonInputText; } }
}

[System.Serializable]
public class HiddenPrompt
{
    [SerializeField] bool unlocksAnExplorableRoom = false;
    [SerializeField] ExplorableRoomInput explorableRoom;

    /// <summary>
    /// Reads the saved flag for this instance, so a prompt stays public across room loads once
    /// Unlock has run.
    /// </summary>
    public bool IsPublic { get { return SaveRoomData.Instance.GetHiddenPromptData(this); } }

    /// <summary>
    /// Adds a button only when the prompt is public and is set to unlock a room; otherwise it shows
    /// nothing.
    /// </summary>
    public void LoadHiddenPrompt()
    {
        if (IsPublic)
        {
            if (unlocksAnExplorableRoom)
            {
                RoomUILoader.Instance.AddButton(explorableRoom._buttonInputText, () => { RoomManager.Instance.LoadRoom(explorableRoom._roomToGoTo); });
            }
        }
    }

    public void Unlock()
    {
        SaveRoomData.Instance.SaveHiddenPromptData(this);
    }
}

[System.Serializable]
public class RoomDescription : AbstractRoomPrompt
{
    [SerializeField] bool overrideOtherDescriptions;
    [TextArea][SerializeField] string roomDescription;

    /// <summary>
    /// Both out values are set whatever the result; the return value carries the entrance check
    /// inherited from AbstractRoomPrompt.
    /// </summary>
    public bool GetDescription(out string roomDescriptionOut, out bool overridesOtherDescriptionsOut)
    {
        overridesOtherDescriptionsOut = overrideOtherDescriptions;
        roomDescriptionOut = roomDescription;
        return AreSpecificEntranceRequirementsMet;
    }
}

/*
 * A text prompt is a button-backed interaction whose inspected, deleted and room-unlocked flags
 * live in SaveRoomData, passed the prompt object itself. Room.LoadPrompts reads those flags to
 * decide between a button and plain description text, and to restore the child prompts and
 * unlocked exits. Pressing the button runs its effects in a fixed order, ending with death when
 * deathOnTouch is set.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TextPrompt
{
    [Header("Main Values")]
    [SerializeField] string promptText;      // must have
    public string _promptText { get { return promptText; } }
    [TextArea][SerializeField] string textToAddToRoomDescription;      // must have
    public string _textToShowThatAddsToRoomDescription { get { return textToAddToRoomDescription; } }
    [SerializeField] bool deleteButtonAfterUse = true;      // optional
    public bool _deleteButtonAfterUse { get { return deleteButtonAfterUse; } }
    [SerializeField] bool deathOnTouch;     // optional
    /// <summary>
    /// Set on the first press; once true, Room.LoadPrompts loads the child prompts again on each
    /// later visit.
    /// </summary>
    public bool HasBeenInspected { get { return SaveRoomData.Instance.GetTextPromptData(this, SaveRoomData.TypesOfSavingData.hasBeenInspected); } }
    /// <summary>
    /// Once true, Room.LoadPrompts shows this prompt's text in the description instead of a button.
    /// </summary>
    public bool IsPromptDeleted { get { return SaveRoomData.Instance.GetTextPromptData(this, SaveRoomData.TypesOfSavingData.deletePrompt); } }

    /// <summary>
    /// Marks the prompt inspected before any other effect so its state is saved even if the player
    /// dies later; then it deletes, unlocks, grants the item, starts the fight, adds the stat and
    /// checks for death last.
    /// </summary>
    public void OnTextPromtButtonPressEvent(Button buttonToAttachOn)
    {
        RoomUILoader.Instance.DisplayMessage(buttonToAttachOn, textToAddToRoomDescription);
        SaveRoomData.Instance.SaveTextPromptData(this, SaveRoomData.TypesOfSavingData.hasBeenInspected);
        TryDeletePrompt(buttonToAttachOn);
        TryUnlockRoom();
        TryAddItem();
        if (fight._fightEnemiesOnEnter)
        {
            FightingManager.Instance.PrepareEncounter(fight);
        }
        addStat.TryAddStat();
        if (deathOnTouch)
        {
            DeathManager.Instance.Death();
        }
    }
    void TryDeletePrompt(Button buttonToAttachOn)
    {
        if (deleteButtonAfterUse)
        {
            // Strips the listeners from within the button's own click and hides it; the saved flag
            // keeps it hidden on later loads.
            buttonToAttachOn.onClick.RemoveAllListeners();
            buttonToAttachOn.gameObject.SetActive(false);
            SaveRoomData.Instance.SaveTextPromptData(this, SaveRoomData.TypesOfSavingData.deletePrompt);
        }
    }

    [Header("If Unlocks A Room")]
    [SerializeField] bool unlocksARoom = false;
    public bool _unlocksARoom { get { return unlocksARoom; } }
    [SerializeField] RoomsParentClass roomToUnlock;
    public RoomsParentClass _roomToUnlock { get { return roomToUnlock; } }
    [SerializeField] string roomToUnlockButtonTextOnceItIsUnlocked;
    public string _roomToUnlockButtonTextOnceItIsUnlocked { get { return roomToUnlockButtonTextOnceItIsUnlocked; } }
    public bool IsRoomUnlocked { get { return SaveRoomData.Instance.GetTextPromptData(this, SaveRoomData.TypesOfSavingData.unlockRoom); } }

    void TryUnlockRoom()
    {
        if (!unlocksARoom)
        {
            return;
        }
        // A room is unlocked once; later visits restore its button through IsRoomUnlocked in
        // Room.LoadPrompts.
        if (IsRoomUnlocked)
        {
            return;
        }
        SaveRoomData.Instance.SaveTextPromptData(this, SaveRoomData.TypesOfSavingData.unlockRoom);
        // Adds the exit button to the current screen at once, without waiting for the room to
        // reload.
        RoomUILoader.Instance.AddButton(roomToUnlockButtonTextOnceItIsUnlocked,
                delegate { RoomManager.Instance.LoadRoom(roomToUnlock); });
    }

    [Header("If Adds Items")]
    [SerializeField] AddItem itemToAdd;
    void TryAddItem()
    {
        itemToAdd.TryAddItem();
    }

    [Header("If Unlocks Another Prompt")]
    [SerializeField] TextPrompt[] promptsToUnlock;       // optional
    public TextPrompt[] _promptsToUnlock { get { return promptsToUnlock; } }

    [Header("If Starts A Fight")]
    [SerializeField] FightRoom fight;        // optional
    public FightRoom _fight { get { return fight; } }

    [Header("If Adds Stat")]
    [SerializeField] AddStatToCharacter addStat;
}
[System.Serializable]
public class AddStatToCharacter
{
    [SerializeField] bool addStat;
    [SerializeField] CharacterStats.Stats statToAdd;
    [SerializeField] int amount;
    /// <summary>
    /// Adds the stat only when the flag is set in the inspector.
    /// </summary>
    public void TryAddStat()
    {
        if (addStat)
        {
            CharacterStats.Instance.AddStat(statToAdd, amount);
        }
    }
}

/*
 * Keeps in-memory progress records for text prompts, locked rooms, fight rooms and hidden prompts,
 * with one serialized list per kind, reached through the static Instance set in Awake. Each Save
 * method looks for the first record whose key field equals the given object and updates it, or
 * appends a new record when none is found. Each Get method does the same lookup and returns false
 * when nothing matches. The TypesOfSavingData value picks which flag is read or written.
 */
using System.Collections.Generic;
using UnityEngine;

public class SaveRoomData : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so callers must run after it; a later instance's Awake replaces it.
    /// </summary>
    public static SaveRoomData Instance;

    [SerializeField] private List<SaveTextPromptData> textPromptsData = new List<SaveTextPromptData>();
    [SerializeField] private List<LockedRoomData> lockedRoomsData = new List<LockedRoomData>();
    [SerializeField] private List<FightingRoomData> fightingRoomsData = new List<FightingRoomData>();
    [SerializeField] private List<HiddenPromptData> hiddenPromptsData = new List<HiddenPromptData>();

    /// <summary>
    /// Picks the flag that a Get or Save call touches. Locked rooms have no deletePrompt flag, so
    /// for them that value reads as false and sets nothing.
    /// </summary>
    public enum TypesOfSavingData
    {
        deletePrompt,
        unlockRoom,
        hasBeenInspected
    }

    private void Awake()
    {
        Instance = this;
    }

    #region Text Prompts

    public bool GetTextPromptData(TextPrompt textPrompt, TypesOfSavingData dataToGet)
    {
        // System.Array.Find over a copy of the list returns the first matching record or null. The
        // same lookup is repeated in every method below.
        SaveTextPromptData savedTextPromptData = System.Array.Find(textPromptsData.ToArray(), dummyFind => dummyFind.textPrompt == textPrompt);

        if (savedTextPromptData != null)
        {
            switch (dataToGet)
            {
                case TypesOfSavingData.deletePrompt:
                    return savedTextPromptData.isButtonDeleted;
                case TypesOfSavingData.unlockRoom:
                    return savedTextPromptData.isRoomUnlocked;
                case TypesOfSavingData.hasBeenInspected:
                    return savedTextPromptData.hasBeenInspected;
            }
        }
        
        // A missing record reads as false, so a prompt that was never saved counts as not deleted,
        // not unlocked and not inspected.
        return false;
    }

    public void SaveTextPromptData(TextPrompt textPrompt, TypesOfSavingData dataToSave)
    {
        SaveTextPromptData savedTextPromptData = System.Array.Find(textPromptsData.ToArray(), dummyFind => dummyFind.textPrompt == textPrompt);

        if (savedTextPromptData != null)
        {
            switch (dataToSave)
            {
                case TypesOfSavingData.deletePrompt:
                    // On an existing record, the delete and unlock flags are copied from the
                    // prompt's own settings, so they can become false. Only the inspected flag is
                    // always forced to true.
                    savedTextPromptData.isButtonDeleted = textPrompt._deleteButtonAfterUse;
                    break;
                case TypesOfSavingData.unlockRoom:
                    savedTextPromptData.isRoomUnlocked = textPrompt._unlocksARoom;
                    break;
                case TypesOfSavingData.hasBeenInspected:
                    savedTextPromptData.hasBeenInspected = true;
                    break;
            }

            // Returning here keeps one record per prompt when saves go through this method.
            return;
        }

        SaveTextPromptData newSavedData = new SaveTextPromptData();
        newSavedData.textPrompt = textPrompt;

        // A new record sets the chosen flag to true whatever the prompt's settings.
        switch (dataToSave)
        {
            case TypesOfSavingData.deletePrompt:
                newSavedData.isButtonDeleted = true;
                break;
            case TypesOfSavingData.unlockRoom:
                newSavedData.isRoomUnlocked = true;
                break;
            case TypesOfSavingData.hasBeenInspected:
                newSavedData.hasBeenInspected = true;
                break;
        }
        
        

        textPromptsData.Add(newSavedData);
    }
    #endregion

    #region LockedRooms

    public bool GetLockedRoomData(LockedRoom lockedRoom, TypesOfSavingData dataToGet)
    {
        LockedRoomData lockedRoomSaveData = System.Array.Find(lockedRoomsData.ToArray(), dummyFind => dummyFind.lockedRoom == lockedRoom);

        if (lockedRoomSaveData != null)
        {
            switch (dataToGet)
            {
                case TypesOfSavingData.unlockRoom:
                    return lockedRoomSaveData.isUnlocked;
                case TypesOfSavingData.hasBeenInspected:
                    return lockedRoomSaveData.hasBeenInspected;
            }
        }
        
        // A deletePrompt request has no case above and ends up here as false.
        return false;
    }

    public void SaveLockedRoomData(LockedRoom lockedRoom, TypesOfSavingData dataToSave)
    {
        LockedRoomData lockedRoomSaveData = System.Array.Find(lockedRoomsData.ToArray(), dummyFind => dummyFind.lockedRoom == lockedRoom);
        if (lockedRoomSaveData != null)
        {
            switch (dataToSave)
            {
                case TypesOfSavingData.unlockRoom:
                    // Flags here only ever go from false to true; nothing in this class clears a
                    // locked room's flags.
                    lockedRoomSaveData.isUnlocked = true;
                    break;
                case TypesOfSavingData.hasBeenInspected:
                    lockedRoomSaveData.hasBeenInspected = true;
                    break;
            }
            return;
        }

        LockedRoomData savedLockedRoomData = new LockedRoomData();
        savedLockedRoomData.lockedRoom = lockedRoom;
        // A new record gets only the chosen flag. A deletePrompt request still adds a record, with
        // both flags left false.
        switch (dataToSave)
        {
            case TypesOfSavingData.unlockRoom:
                savedLockedRoomData.isUnlocked = true;
                break;
            case TypesOfSavingData.hasBeenInspected:
                savedLockedRoomData.hasBeenInspected = true;
                break;
        }
        
        lockedRoomsData.Add(savedLockedRoomData);
    }

    #endregion
    
    #region FightingRooms

    public void SaveFightingRoomData(FightRoom fightingRoomDataToSave, bool isCleared)
    {
        FightingRoomData savedataOfThisFightRoom = System.Array.Find(fightingRoomsData.ToArray(), dummyFind => dummyFind.fightingRoom == fightingRoomDataToSave);

        if (savedataOfThisFightRoom != null)
        {
            // Unlike the other Save methods, this one stores the given value, so a room can be
            // marked not cleared again.
            savedataOfThisFightRoom.cleared = isCleared;
            return;
        }

        FightingRoomData savedFightRoomData = new FightingRoomData();
        savedFightRoomData.fightingRoom = fightingRoomDataToSave;
        savedFightRoomData.cleared = isCleared;
        
        fightingRoomsData.Add(savedFightRoomData);
    }

    public bool IsThisFightRoomCleared(FightRoom roomToCheck)
    {
        FightingRoomData fightRoomDataFound = System.Array.Find(fightingRoomsData.ToArray(), dummyFind => dummyFind.fightingRoom == roomToCheck);
        // A room with no record counts as not cleared.
        return fightRoomDataFound != null && fightRoomDataFound.cleared;
    }
    
    #endregion
    
    #region HiddenPrompts

    public void SaveHiddenPromptData (HiddenPrompt hiddenPromptToSave)
    {
        HiddenPromptData findHiddenPromptData = System.Array.Find(hiddenPromptsData.ToArray(), dummyFind => dummyFind.hiddenPrompt == hiddenPromptToSave);

        if (findHiddenPromptData != null) //Already exists in the hidden prompts data, return
            return;
        
        HiddenPromptData newHiddenPromptData = new HiddenPromptData();
        newHiddenPromptData.hiddenPrompt = hiddenPromptToSave;
        // A hidden prompt's only state is being public, and a second save is ignored because of
        // the early return above.
        newHiddenPromptData.isPublic = true;
        
        hiddenPromptsData.Add(newHiddenPromptData);
    }

    public bool GetHiddenPromptData(HiddenPrompt hiddenPromptToCheck)
    {
        HiddenPromptData findHiddenPromptData = System.Array.Find(hiddenPromptsData.ToArray(), dummyFind => dummyFind.hiddenPrompt == hiddenPromptToCheck);

        if (findHiddenPromptData != null) //If it exists, it has been saved
        {
            return findHiddenPromptData.isPublic;
        }
        
        // An unsaved prompt reads as not public.
        return false;
    }
    
    #endregion
}


/// <summary>
/// Record for one prompt. The textPrompt reference is the lookup key, and the three flags match the
/// TypesOfSavingData values.
/// </summary>
[System.Serializable]
public class SaveTextPromptData
{
    public TextPrompt textPrompt;
    public bool isButtonDeleted;
    public bool isRoomUnlocked;
    public bool hasBeenInspected;
}

/// <summary>
/// Record for one locked room, keyed by lockedRoom; it has no deleted flag.
/// </summary>
[System.Serializable]
public class LockedRoomData
{
    public LockedRoom lockedRoom;
    public bool hasBeenInspected;
    public bool isUnlocked;
}

/// <summary>
/// Record for one fight room, keyed by fightingRoom; cleared is stored as given.
/// </summary>
[System.Serializable]
public class FightingRoomData
{
    public FightRoom fightingRoom;
    public bool cleared;
}

/// <summary>
/// Record for one hidden prompt, keyed by hiddenPrompt; records are only created with isPublic
/// true.
/// </summary>
[System.Serializable]
public class HiddenPromptData
{
    public HiddenPrompt hiddenPrompt;
    public bool isPublic;
}

/*
 * Drives a locked-door button through three saved stages: not yet inspected, inspected but locked,
 * and unlocked. OnPressThisButtonEvents reads the stage from SaveRoomData, shows the matching text
 * through RoomUILoader and advances the stage: the first press only marks the door inspected, a
 * later press unlocks it if the player holds keyItemNeeded, and a press once unlocked loads
 * roomToGoTo. Unlocking can also mark a door in another room as unlocked through
 * UnlockRoomFromOtherSide.
 */
using UnityEngine;
using UnityEngine.UI;
using static KeyItemsClass;
[System.Serializable]
public class LockedRoom
{
    [SerializeField] KeyItems keyItemNeeded;
    [SerializeField] RoomsParentClass roomToGoTo;

    [SerializeField] string buttonTextFirstTime;
    [SerializeField][TooltipAttribute("Room descriptions text first time")][TextArea] string roomDescriptionTextFirstTime;
    [SerializeField][TooltipAttribute("Button text after inspecting")] string buttonTextAfterInspecting;
    [SerializeField][TooltipAttribute("Room descriptions text when don't have key")][TextArea] string roomDescriptionTextWhenDontHaveKey;
    [SerializeField][TooltipAttribute("Room descriptions text when unlocking")][TextArea] string roomDescriptionTextWhenUnlocking;

    [SerializeField][TooltipAttribute("Room descriptions text when unlocked")] string buttonTextWhenUnlocked;

    [SerializeField] bool alsoUnlocksSomethingElse;
    [SerializeField] Room roomToUnlock;
    [SerializeField] int lockedRoomNumberIs;
    public bool HasBeenInspected
    {
        get
        {
            return SaveRoomData.Instance.GetLockedRoomData(this, SaveRoomData.TypesOfSavingData.hasBeenInspected);
        }
    }
    public bool HasKey
    {
        get
        {
            // The key is held only when its saved amount is exactly 1.
            return SaveCharacterItemsData.Instance.AmountOfItem(ItemEnumIdentifier.TypesOfItem.key, keyItemNeeded) == 1;
        }
    }
    public bool IsUnlocked
    {
        get
        {
            return SaveRoomData.Instance.GetLockedRoomData(this, SaveRoomData.TypesOfSavingData.unlockRoom);
        }
    }

    public KeyItems _keyItemNeeded {
        get { return keyItemNeeded; }
        } 
    public RoomsParentClass _roomToGoTo
    {
        get
        {
            return roomToGoTo;
        }
    }

    public string _buttonTextFirstTime {
        get
        {
            return buttonTextFirstTime;
        }
    }
    public string _roomDescriptionTextFirstTime 
    {
        get
        {
            return roomDescriptionTextFirstTime;
        }
    }
    public string _buttonTextAfterInspecting
    {
        get
        {
            return buttonTextAfterInspecting;
        }
    }

    public string _roomDescriptionTextWhenDontHaveKey {
        get
        {
            return roomDescriptionTextWhenDontHaveKey;
        }
    }
    public string _roomDescriptionTextWhenUnlocking {
        get
        {
            return roomDescriptionTextWhenUnlocking;
        }
    }
    public string _buttonTextWhenUnlocked {
        get
        {
            return buttonTextWhenUnlocked;
        }
    }

    public void OnPressThisButtonEvents(Button buttonToAttachOn)
    {
        // The first press never unlocks, even with the key in hand; it records inspection, swaps
        // the button label and returns, so a second press is needed.
        if(!HasBeenInspected)
        {
            SaveRoomData.Instance.SaveLockedRoomData(this, SaveRoomData.TypesOfSavingData.hasBeenInspected);
            RoomUILoader.Instance.ChangeButtonText(buttonToAttachOn, buttonTextAfterInspecting);
            RoomUILoader.Instance.DisplayMessage(buttonToAttachOn, roomDescriptionTextFirstTime,0);
            return;
        }
        else
        {
            if(!IsUnlocked)
            {
                if(!HasKey)
                {
                    // Without the key the stage stays at inspected, so each press repeats this
                    // message.
                    RoomUILoader.Instance.DisplayMessage(buttonToAttachOn, roomDescriptionTextWhenDontHaveKey,0);
                    return;
                }
                else
                {
                    // Unlocking does not move the player; the next press, now in the unlocked
                    // stage, loads roomToGoTo.
                    RoomUILoader.Instance.DisplayMessage(buttonToAttachOn, roomDescriptionTextWhenUnlocking,0);
                    RoomUILoader.Instance.ChangeButtonText(buttonToAttachOn, buttonTextWhenUnlocked);
                    SaveRoomData.Instance.SaveLockedRoomData(this, SaveRoomData.TypesOfSavingData.unlockRoom);
                    if(alsoUnlocksSomethingElse)
                    {
                        // lockedRoomNumberIs must be a valid index into roomToUnlock._lockedRooms
                        // and must point at the matching door on that side.
                        roomToUnlock._lockedRooms[lockedRoomNumberIs].UnlockRoomFromOtherSide();
                    }
                }
            }
            else
            {
                RoomManager.Instance.LoadRoom(roomToGoTo);
            }

        }
    }

    
  public  void UnlockRoomFromOtherSide()
    {
        // Both flags are saved so the far door skips its inspection stage and loads its room on
        // the first press.
        SaveRoomData.Instance.SaveLockedRoomData(this, SaveRoomData.TypesOfSavingData.hasBeenInspected);
        SaveRoomData.Instance.SaveLockedRoomData(this, SaveRoomData.TypesOfSavingData.unlockRoom);
    }
}

/*
 * Draws the current room: its name, a description log that keeps growing, and a fixed pool of
 * option buttons that are reused. Buttons are handed out by activating the first inactive one and
 * are released by ResetButtons, which deactivates them and strips their listeners. Messages are
 * appended only when they differ from the previous one, and each is padded with six newlines that
 * the next append strips off. After each message a coroutine moves the scrollbar towards a target
 * value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

public class RoomUILoader : MonoBehaviour
{
    public static RoomUILoader Instance;

    /// <summary>
    /// Amount added to or taken from the scrollbar value on each step of KeepScrollBarTo.
    /// </summary>
    [SerializeField] float scrollbarAnimationSpeed = 1f;
    /// <summary>
    /// Delay before the first step and between later steps of the scroll animation.
    /// </summary>
    [SerializeField] float waitTime = 0.5f;

    [SerializeField] TextMeshProUGUI roomNameText;
    [SerializeField] TextMeshProUGUI roomDescriptionText;
    [SerializeField] Scrollbar roomDescriptionTextScrollBar;

    [SerializeField] Button[] optionButtons;

    Room currentRoom;
    /// <summary>
    /// Holds the last message text before placeholders are replaced; DisplayMessage drops a message
    /// equal to it, and both reset methods clear it.
    /// </summary>
    string lastMessageDisplayed;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Loads the room in roomManager in UI
    /// </summary>
    public void LoadRoomUI(Room roomToLoad)
    {
        // Order matters: the description is written before ResetButtons, which clears the
        // duplicate guard, and during a pending fight the option buttons stay empty.
        currentRoom = roomToLoad;
        LoadRoomNameAndDescriptionText();
        ResetButtons();
        if (currentRoom.AboutToFight)
        {
            return;
        }
        currentRoom.LoadUI();
    }

    void LoadRoomNameAndDescriptionText()
    {
        roomNameText.text = currentRoom._roomName;
        ResetRoomDescription();
        currentRoom.DisplayRoomDescriptions();
        // Shows the fight text whenever the room is set to fight on entry, even if it has been
        // cleared.
        if(currentRoom._fightRoomData._fightEnemiesOnEnter)
        {
            DisplayMessage(null, currentRoom._fightRoomData.TextToShow);
        }
    }

    /// <summary>
    /// Resets all buttons, sets them to non active, and removes their listeners
    /// </summary>
    public void ResetButtons()
    {
        foreach (Button b in optionButtons)
        {
            b.gameObject.SetActive(false);
            b.onClick.RemoveAllListeners();
        }
        lastMessageDisplayed = "";
    }
    public void ResetRoomDescription()
    {
        roomDescriptionText.text = "";
        lastMessageDisplayed = "";
    }

    /// <summary>
    /// Adds button with text, and makes it add events to that button
    /// </summary>
    public void AddButton(string buttonText, List<UnityAction> eventsToAddToButton)
    {
        Button newButton = GetAButton();
        newButton.GetComponentInChildren<TextMeshProUGUI>().text = buttonText;
        foreach (UnityAction a in eventsToAddToButton)
        {
            newButton.onClick.AddListener(a);
        }
    }
    public void AddButton(string buttonText, UnityAction eventToAddToButton)
    {
        Button newButton = GetAButton();
        newButton.GetComponentInChildren<TextMeshProUGUI>().text = buttonText;
        newButton.onClick.AddListener(eventToAddToButton);
    }
    /// <summary>
    /// Scans in array order and returns the first inactive button after activating it; when every
    /// button is active it logs a warning and returns null.
    /// </summary>
    public Button GetAButton()
    {
        for (int i = 0; i < optionButtons.Length; i++)
        {
            if (!optionButtons[i].gameObject.activeInHierarchy)
            {
                optionButtons[i].gameObject.SetActive(true);
                return optionButtons[i];
            }
        }
        Debug.LogWarning("Error");
        return null;
    }
    public void DisplayMessage(Button senderButton, string messageToAddToRoom, bool bypassNoDoubleMessagesRule)
    {
        // Clearing the guard lets the same message appear twice in a row; this overload always
        // uses scroll target 0.
        if (bypassNoDoubleMessagesRule)
        {
            lastMessageDisplayed = "";
        }
        DisplayMessage(senderButton, messageToAddToRoom, 0);
    }
    public void DisplayMessage(Button senderButton, string messageToAddToRoom)
    {
        DisplayMessage(senderButton, messageToAddToRoom, 0);
    }
    public void DisplayMessage(Button senderButton, string messageToAddToRoom, float scrollBarValue)
    {
        if (lastMessageDisplayed == messageToAddToRoom)
        {
            return;
        }
        // The guard is updated before the empty check, so an empty message clears it and lets the
        // previous message repeat.
        lastMessageDisplayed = messageToAddToRoom;
        if (messageToAddToRoom == "")
        {
            return;
        }

        // Worked example: "A" on an empty log gives "\nA" plus six newlines; "B" then strips those
        // six and appends "\n\nB" plus six new ones.
        if (roomDescriptionText.text == "")
        {
            roomDescriptionText.text += "\n";
        }
        else
        {
            roomDescriptionText.text = roomDescriptionText.text.Substring(0, roomDescriptionText.text.Length - 6);
            roomDescriptionText.text += "\n\n";
        }
        // Placeholders are replaced after the duplicate check, so that check compares the raw
        // text.
        if (messageToAddToRoom.Contains("[PLAYER NAME]"))
        {
            messageToAddToRoom = messageToAddToRoom.Replace("[PLAYER NAME]", CharactersInPosession.Instance.CurrentCharacterInfo.characterName);
        }
        if (messageToAddToRoom.Contains("[YHARRWYN]"))
        {
            messageToAddToRoom = messageToAddToRoom.Replace("[YHARRWYN]", $"<color=green>YHARRWYN</color>");
        }
        roomDescriptionText.text += messageToAddToRoom;
        roomDescriptionText.text += "\n\n\n\n\n\n";
        StartCoroutine(KeepScrollBarTo(scrollBarValue));
    }

    /// <summary>
    /// Steps the scrollbar once per waitTime until it reaches or passes the target. Each
    /// DisplayMessage starts its own run, so several can be active at once.
    /// </summary>
    IEnumerator KeepScrollBarTo(float scrollBarValue)
    {
        yield return new WaitForSeconds(waitTime);
        if (roomDescriptionTextScrollBar.value < scrollBarValue)
        {
            while (roomDescriptionTextScrollBar.value < scrollBarValue)
            {
                yield return new WaitForSeconds(waitTime);
                roomDescriptionTextScrollBar.value += scrollbarAnimationSpeed;
            }
        }
        else if (roomDescriptionTextScrollBar.value > scrollBarValue)
        {
            while (roomDescriptionTextScrollBar.value > scrollBarValue)
            {
                yield return new WaitForSeconds(waitTime);
                roomDescriptionTextScrollBar.value -= scrollbarAnimationSpeed;
            }
        }
        
    }

    public void ChangeButtonText(Button buttonToChangeTextOf, string newText)
    {
        // Only the player-name placeholder is replaced on buttons.
        if(newText.Contains("[PLAYER NAME]"))
        {
            newText = newText.Replace("[PLAYER NAME]", CharactersInPosession.Instance.CurrentCharacterInfo.characterName);
        }
        buttonToChangeTextOf.GetComponentInChildren<TextMeshProUGUI>().text = newText;
    }
}

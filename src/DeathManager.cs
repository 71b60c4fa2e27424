/*
 * Puts the game into its death state. It locks the top panel buttons, swaps the fight view back to
 * the room view, clears room buttons, prints "You Died" and shows the death panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeathManager : MonoBehaviour
{
    [SerializeField] private GameObject storyButtonsPanel;
    [SerializeField] private GameObject deathPanel;
    [SerializeField] private Button[] topPanelButtons;

    public static DeathManager Instance;
    private void Awake()
    {
        Instance = this;
    }

    public void Death()
    {
        foreach(Button button in topPanelButtons)
        {
            button.interactable = false;
        }

        FightingManager.Instance.SetFightingUI(false);
        RoomUILoader.Instance.ResetButtons();
        RoomUILoader.Instance.DisplayMessage(null, "You Died");
        deathPanel.SetActive(true);
    }
}

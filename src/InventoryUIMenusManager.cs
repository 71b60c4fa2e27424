/*
 * Keeps one inventory panel open at a time and its tab button disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryUIMenusManager : MonoBehaviour
{
    public static InventoryUIMenusManager Instance;

    /// <summary>
    /// Both fields must be assigned in the inspector with the starting panel and button, since
    /// OpenPanel deactivates them first.
    /// </summary>
    [SerializeField] GameObject currentlyOpenPanel;
    [SerializeField] Button currentlySelectedButtonGO;

    void Awake()
    {
        Instance = this;
    }

    public void OpenPanel(GameObject panelToOpen, Button senderButton)
    {
        // Closing and re-enabling the old pair first means that reopening the same panel still
        // ends with it open and its button disabled.
        currentlyOpenPanel.SetActive(false);
        currentlySelectedButtonGO.interactable = true;

        currentlyOpenPanel = panelToOpen;
        currentlySelectedButtonGO = senderButton;

        currentlyOpenPanel.SetActive(true);
        currentlySelectedButtonGO.interactable = false;
    }

}

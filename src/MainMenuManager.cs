/*
 * Switches the main menu between its panels by deactivating the tracked currentlyOpenMenu and
 * activating the requested one. Some switches also fill or refresh the new panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour
{

    [SerializeField] private GameObject mainMenuPanel;
    [SerializeField] private GameObject characterCreationPanel;
    [SerializeField] private GameObject characterInfoPanel;
    [SerializeField] private GameObject allCharactersInfoPanel;

    /// <summary>
    /// Must be set in the inspector to the panel visible at start, because OpenPanel deactivates it
    /// without a null check.
    /// </summary>
    [SerializeField] private GameObject currentlyOpenMenu;
    


    public static MainMenuManager Instance;
    private void Awake()
    {
        Instance = this;
    }

    [ContextMenu("Open Character Creation")]
    public void OpenCharacterCreationPanel()
    {
        OpenPanel(characterCreationPanel);
    }

    [ContextMenu("Open Character Info")]
    public void OpenCharacterInfoPanel(CharactersInPosession.CharacterNumber characterNumber)
    {
        // The panel is activated before DisplayCharacterInfoInUI writes its texts.
        OpenPanel(characterInfoPanel);
        CharacterInfoMenuManager.Instance.DisplayCharacterInfoInUI(characterNumber);
    }

    public void OpenAllCharactersInfo()
    {
        OpenPanel(allCharactersInfoPanel);
    }

    [ContextMenu("Open Main Menu")]
    public void OpenMainMenuPanel()
    {
        // Character-dependent menu UI is refreshed before the main menu is shown.
        SwitchCharacterSideThings.Instance.SetUIBasedOnAtLeastOneCharacterCreated();

        OpenPanel(mainMenuPanel);
    }



    private void OpenPanel(GameObject panelToSwitchTo)
    {
        currentlyOpenMenu.SetActive(false);
        currentlyOpenMenu = panelToSwitchTo;
        currentlyOpenMenu.SetActive(true);
    }
}

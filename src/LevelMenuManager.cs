/*
 * Tracks one open in-level panel, starting from the story panel, and switches by deactivating it
 * and activating the requested one.
 */
using UnityEngine;

public class LevelMenuManager : MonoBehaviour
{
    [SerializeField] private GameObject storyPanel;
    private GameObject currentlyOpenPanel;



    private void Awake()
    {
        currentlyOpenPanel = storyPanel;
    }

    private void OpenStoryPanel()
    {
        OpenPanel(storyPanel);
    }

    /// <summary>
    /// Requesting the panel that is already open returns to the story panel, so pressing an open
    /// panel's button again closes it; requesting the story panel again does nothing.
    /// </summary>
    public void OpenPanel(GameObject panelToOpen)
    {
        if(panelToOpen == currentlyOpenPanel)
        {
            if (panelToOpen != storyPanel)
            {
                OpenStoryPanel();
            }
            return;
        }

        currentlyOpenPanel.SetActive(false);
        currentlyOpenPanel = panelToOpen;
        currentlyOpenPanel.SetActive(true);
    }
}

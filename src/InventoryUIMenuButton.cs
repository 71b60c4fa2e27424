/*
 * Lets a tab button open its assigned panel by passing that panel and its own Button to
 * InventoryUIMenusManager, which does the switching.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryUIMenuButton : MonoBehaviour
{
    [SerializeField] GameObject panelToOpen;

    Button thisButton;

    void Awake()
    {
        thisButton = GetComponent<Button>();
    }

    public void CallInventoryUIMenusManagerOpenPanel()
    {
        InventoryUIMenusManager.Instance.OpenPanel(panelToOpen, thisButton);
    }
}

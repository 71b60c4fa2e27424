/*
 * Main menu button for one character slot; it shows that character's name and opens its info
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ShowCharacterInfoButton : MonoBehaviour
{
    private Button thisButton;
    private TextMeshProUGUI buttonText;

    [SerializeField] private CharactersInPosession.CharacterNumber characterNumber;
    


    private void Awake()
    {
        // Components are cached here, and Unity runs Awake before OnEnable.
        thisButton = GetComponent<Button>();
        buttonText = GetComponentInChildren<TextMeshProUGUI>();
    }

    /// <summary>
    /// Refreshed on every enable: a slot with no created character gets a disabled button labelled
    /// "Missing".
    /// </summary>
    private void OnEnable()
    {
        thisButton.interactable = CharactersInPosession.Instance.GetCharacter(characterNumber).hasBeenCreated;
        buttonText.text = thisButton.interactable ? CharactersInPosession.Instance.GetCharacter(characterNumber).characterName : "Missing";
    }

    public void CallMainMenuShowCharacterInfo()
    {
        MainMenuManager.Instance.OpenCharacterInfoPanel(characterNumber);
    }
}

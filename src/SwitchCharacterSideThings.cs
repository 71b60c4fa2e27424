/*
 * Enables the character-select buttons according to whether the active slot holds a created
 * character. With isDebugging on, which is the default, the buttons are left as set in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchCharacterSideThings : MonoBehaviour
{
    public static SwitchCharacterSideThings Instance;

    [SerializeField] Button startGameButton, createCharacterButton, charactersInfoButton;

    [SerializeField] bool isDebugging = true;

    void Awake()
    {
        Instance = this;

        // The start and info buttons stay off until SetUIBasedOnAtLeastOneCharacterCreated runs.
        if(!isDebugging)
        {
            startGameButton.interactable = false;
            charactersInfoButton.interactable = false;
        }
    }

    public void SetUIBasedOnAtLeastOneCharacterCreated()
    {
        if (!isDebugging)
        {
            startGameButton.interactable = CharactersInPosession.Instance.CurrentCharacterInfo.hasBeenCreated;
            charactersInfoButton.interactable = CharactersInPosession.Instance.CurrentCharacterInfo.hasBeenCreated;
            // Create is offered only for an empty slot, and start and info only for a filled one.
            createCharacterButton.interactable = !CharactersInPosession.Instance.CurrentCharacterInfo.hasBeenCreated;
        }
    }
}

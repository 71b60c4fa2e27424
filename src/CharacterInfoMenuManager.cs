/*
 * Fills the character info panel with the name and blessing of one slot, fetched from
 * CharactersInPosession.
 */
using UnityEngine;
using TMPro;

public class CharacterInfoMenuManager : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI characterNameText;
    [SerializeField] private TextMeshProUGUI characterBlessingText;


    public static CharacterInfoMenuManager Instance;
    private void Awake()
    {
        Instance = this;
    }

    public void DisplayCharacterInfoInUI(CharactersInPosession.CharacterNumber characterNumber)
    {
        CharacterInfo characterToDisplay = CharactersInPosession.Instance.GetCharacter(characterNumber);
        // A slot that was never created shows a placeholder in both fields, and the method stops
        // there.
        if (!characterToDisplay.hasBeenCreated)
        {
            characterNameText.text = "Character not created";
            characterBlessingText.text = "Character not created";
            return;
        }
        characterNameText.text = characterToDisplay.characterName;
        // ToString yields the enum member name, for example "Blessed by Diano".
        characterBlessingText.text = "Blessed by " + characterToDisplay.blessedBy.ToString();
    }
}

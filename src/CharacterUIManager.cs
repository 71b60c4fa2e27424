/*
 * Writes player data into TextMeshPro labels. Health is shown as current/max whenever
 * CharacterStats reports a change. Name, blessing, level and the three attributes are filled when
 * the character menu opens, read from the CharactersInPosession and CharacterStats singletons.
 */
using UnityEngine;
using TMPro;

public class CharacterUIManager : MonoBehaviour
{
    public static CharacterUIManager Instance;

    [SerializeField] TextMeshProUGUI healthText, characterNameText, blessingText, levelText, mightText, wickednessText, beautyText;

    void Awake()
    {
        Instance = this;
    }

    public void UpdateHealthUI(int health, int maxHealth)
    {
        // For health 12 and max 15 the label reads 12/15.
        healthText.text = health + "/" + maxHealth;
    }

    public void OnOpenCharacterMenu()
    {
        UpdateCharacterInfoUI();
    }

    void UpdateCharacterInfoUI()
    {
        characterNameText.text = CharactersInPosession.Instance.CurrentCharacterInfo.characterName;

        blessingText.text = "Blessed by " + CharactersInPosession.Instance.CurrentCharacterInfo.blessedBy;

        levelText.text = "Level: " + CharacterStats.Instance._level;
        mightText.text = "Might: " + CharacterStats.Instance._might;
        wickednessText.text = "Wickedness: " + CharacterStats.Instance._wickedness;
        beautyText.text = "Beauty: " + CharacterStats.Instance._beauty;
    }
}

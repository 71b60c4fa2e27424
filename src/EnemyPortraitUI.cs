using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Shows one enemy's sprite, name and health on a portrait. When clicked, it disables its own
/// Button and passes itself to FightingManager as the selected target.
/// </summary>
public class EnemyPortraitUI : MonoBehaviour
{
    [SerializeField] Image enemyImage;
    [SerializeField] TextMeshProUGUI enemyNameText, enemyHealthText;

    public bool isThisPortraitTaken;

    public void SetPortrait(EnemyEncounter enemyInfo)
    {
        enemyImage.sprite = enemyInfo._enemy._enemySprite;
        // Uses the asset's object name, not _enemyName, along with the health values stored on the
        // asset.
        enemyNameText.text = enemyInfo._enemy.name;
        UpdateHealthUI(enemyInfo._enemy._health, enemyInfo._enemy._maxHealth);
    }

    public void UpdateHealthUI(int health, int maxHealth)
    {
        enemyHealthText.text = health + "/" + maxHealth;
    }

    public void SelectThisEnemyForNormalAttack()
    {
        GetComponent<Button>().interactable = false;
        FightingManager.Instance.SelectThisEnemyPortrait(this);
    }
}

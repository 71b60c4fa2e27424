/*
 * On click, the blessing button passes its own Button, its serialized blessing and its child label
 * text to CharacterCreationManager.SelectBlessing.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ChooseBlessingButton : MonoBehaviour
{
    [SerializeField] private CharacterInfo.BlessingOf thisBlessing;

    /// <summary>
    /// Cleared by CharacterCreationManager once a character takes this blessing.
    /// </summary>
    public bool isThisBlessingAvailable = true;

    public void CallCharacterCreationManagerSelectBlessing()
    {
        CharacterCreationManager.Instance.SelectBlessing(gameObject.GetComponent<Button>(), thisBlessing,
            GetComponentInChildren<TextMeshProUGUI>().text);
    }
}

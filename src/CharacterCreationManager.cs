/*
 * Drives the character creation screen. Blessing buttons call SelectBlessing, which stores the
 * choice, shows it as text and enables the confirm button once both a name and a blessing are
 * present. CompleteCharacterCreation builds a CharacterInfo from the input field and the stored
 * blessing, then clears the form. It also retires the chosen blessing so no later character can
 * pick it, hands the record to CharactersInPosession and returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CharacterCreationManager : MonoBehaviour
{
    [SerializeField] private string startingText = "I am ";

    [SerializeField] private TMP_InputField playerInfoInputField;



    [SerializeField] private Button[] selectBlessingButtons;
    [SerializeField] private Button confirmCreationButton;
    [SerializeField] private TextMeshProUGUI blessedByText;
    /// <summary>
    /// Kept so CompleteCharacterCreation can mark this blessing unavailable.
    /// </summary>
    Button currentlySelectedBlessingButton;
    CharacterInfo.BlessingOf selectedBlessing;



    public static CharacterCreationManager Instance;
    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Re-enables every button whose blessing is still available, then disables the sender, so only
    /// the chosen button shows as locked; buttons retired by earlier creations stay disabled.
    /// </summary>
    public void SelectBlessing(Button senderButton, CharacterInfo.BlessingOf blessing, string textToAdd)
    {
        foreach(Button button in selectBlessingButtons)
        {
            if (button.GetComponent<ChooseBlessingButton>().isThisBlessingAvailable)
            {
                button.interactable = true;
            }
        }



        currentlySelectedBlessingButton = senderButton;

        #region DontAllowToChangeAfterSelection
        senderButton.interactable = false;
        #endregion



        selectedBlessing = blessing;
        blessedByText.text = startingText + textToAdd;

        CheckIfAllInfoIsCorrect();
    }

    public void CompleteCharacterCreation()
    {
        CharacterInfo playerInfo = new CharacterInfo
        {
            characterName = playerInfoInputField.text,
            blessedBy = selectedBlessing
        };
        playerInfoInputField.text = string.Empty;
        blessedByText.text = startingText;
        selectedBlessing = CharacterInfo.BlessingOf.notSet;
        // The sender is already non-interactable from SelectBlessing; marking it unavailable keeps
        // SelectBlessing from re-enabling it later.
        currentlySelectedBlessingButton.GetComponent<ChooseBlessingButton>().isThisBlessingAvailable = false;

        CharactersInPosession.Instance.CreateCharacter(playerInfo);
        MainMenuManager.Instance.OpenMainMenuPanel();
    }

    public void CheckIfAllInfoIsCorrect()
    {
        // Both conditions are required: a non-empty name, and any blessing other than notSet.
        confirmCreationButton.interactable = playerInfoInputField.text != string.Empty && selectedBlessing != CharacterInfo.BlessingOf.notSet;
    }
}

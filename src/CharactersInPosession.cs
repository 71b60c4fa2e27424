/*
 * Keeps up to three character slots across scene loads and tracks which one is in use. StartScript
 * restores the active slot number from PlayerPrefs, and each SwitchToNextCharacter writes it back.
 * CurrentCharacterInfo turns that number into the slot's CharacterInfo for other classes to read.
 */
using UnityEngine;

public class CharactersInPosession : MonoBehaviour
{
    public static CharactersInPosession Instance;

    public enum CharacterNumber { one, two, three };

    [SerializeField] CharacterNumber characterInUseNum;

    /// <summary>
    /// Each slot starts as a new CharacterInfo, so its hasBeenCreated flag can be read before any
    /// character is made.
    /// </summary>
    [SerializeField] CharacterInfo character1 = new CharacterInfo(), character2 = new CharacterInfo(), character3 = new CharacterInfo();

    public CharacterInfo CurrentCharacterInfo
    {
        get
        {
            switch (characterInUseNum)
            {
                case CharacterNumber.one:
                    return character1;
                case CharacterNumber.two:
                    return character2;
                case CharacterNumber.three:
                    return character3;
            }

            Debug.LogWarning("error");
            return null;
        }
    }

    void Awake()
    {
        // A second copy removes only this component and returns, so the existing Instance keeps
        // its state.
        if(Instance != null && Instance != this)
        {
            Destroy(this);
            return;
        }

        Instance = this;

        DontDestroyOnLoad(this);
    }

    public void StartScript()
    {
        // PlayerPrefs.GetInt returns 0 when the key is absent, which casts to CharacterNumber.one.
        characterInUseNum = (CharacterNumber)PlayerPrefs.GetInt("currentCharacterPref");
    }

    public void SetCharacterInUse(CharacterNumber num)
    {
        characterInUseNum = num;
    }

    /// <summary>
    /// Fills the first slot whose hasBeenCreated is false with the given object itself and marks it
    /// created. When all three slots are taken, the call does nothing.
    /// </summary>
    public void CreateCharacter(CharacterInfo characterInfo)
    {
        if(!character1.hasBeenCreated)
        {
            character1 = characterInfo;
            character1.hasBeenCreated = true;
        }
        else if(!character2.hasBeenCreated)
        {
            character2 = characterInfo;
            character2.hasBeenCreated = true;

        }
        else if(!character3.hasBeenCreated)
        {
            character3 = characterInfo;
            character3.hasBeenCreated = true;
        }
    }

    public CharacterInfo GetCharacter(CharacterNumber characterNumber)
    {
        switch (characterNumber)
        {
            case CharacterNumber.one:
                return character1;
            case CharacterNumber.two:
                return character2;
            case CharacterNumber.three:
                return character3;

        }

        Debug.LogWarning("Something went wrong");
        // Falls back to the first slot rather than returning null.
        return character1;
    }

    public void SwitchToNextCharacter()
    {
        int enumNum = (int)characterInUseNum;
        enumNum++;
        // Wraps around: from three the value becomes 3, which equals the member count, so it goes
        // back to one.
        if(enumNum == System.Enum.GetValues(typeof(CharacterNumber)).Length)
        {
            characterInUseNum = CharacterNumber.one;
        }
        else
        {
            characterInUseNum = (CharacterNumber)enumNum;
        }

        PlayerPrefs.SetInt("currentCharacterPref", (int)characterInUseNum);
        Debug.Log((int)characterInUseNum);
    }
}

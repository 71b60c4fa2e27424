/*
 * Starts play with character slot one active, then calls the scene loader with 1.
 */
using UnityEngine;

public class MainMenuStartGameManager : MonoBehaviour
{
    public void StartGame()
    {
        CharactersInPosession.Instance.SetCharacterInUse(CharactersInPosession.CharacterNumber.one);
        SceneFunctions.StaticLoadSceneByAddingIndex(1);
    }
}

/*
 * Restarts by calling the scene loader with 0, optionally advancing to the next stored character
 * first.
 */
using UnityEngine;

public class RestartGameManager : MonoBehaviour
{
    public void RestartGame()
    {
        SceneFunctions.StaticLoadSceneByAddingIndex(0);
    }

    public void LoadNextCharacterWhenRestarting()
    {
        CharactersInPosession.Instance.SwitchToNextCharacter();

        SceneFunctions.StaticLoadSceneByAddingIndex(0);
    }
}

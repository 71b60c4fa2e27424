/*
 * Loads the scene whose build index is the active scene's plus an offset; a negative offset goes
 * back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneFunctions : MonoBehaviour
{
    public void LoadSceneByAddingIndex (int indexToAdd)
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + indexToAdd);
    }

    /// <summary>
    /// A static copy for callers that have no instance.
    /// </summary>
    public static void StaticLoadSceneByAddingIndex (int indexToAdd)
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + indexToAdd);
    }
}

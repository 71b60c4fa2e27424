/*
 * Opens a fixed web page in the system browser when its public method is called, for example from
 * a UI button.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour
{
    public void OpenItchPage()
    {
        Application.OpenURL("https://games.example/oee");
    }
}

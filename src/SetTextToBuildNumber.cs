/*
 * Appends the application version to the text already on this TextMeshPro label.
 */
using TMPro;
using UnityEngine;

public class SetTextToBuildNumber : MonoBehaviour
{
    private void Awake()
    {
        var myText = GetComponent<TextMeshProUGUI>();
        myText.text += Application.version;
    }
}

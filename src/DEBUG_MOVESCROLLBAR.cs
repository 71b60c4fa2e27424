/*
 * An Inspector context-menu action that sets the attached Scrollbar's value to newValue.
 */
using UnityEngine;
using UnityEngine.UI;

public class DEBUG_MOVESCROLLBAR : MonoBehaviour
{
    public float newValue = 0.5f;
    [ContextMenu("Set to newValue")]
    void ChangeScrollBarTo ()
    {
        GetComponent<Scrollbar>().value = newValue;
    }
}

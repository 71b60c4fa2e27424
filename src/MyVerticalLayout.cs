/*
 * Stacks UI objects: each object passed to MoveTransform is placed at the previous object's
 * position plus offset, and the first one stays where it is.
 */
using UnityEngine;

public class MyVerticalLayout : MonoBehaviour
{
    [SerializeField] private Vector3 offset;

    RectTransform previousGOTransform;

    public void MoveTransform (GameObject GOtoAdd)
    {
        RectTransform currentGOTransform = GOtoAdd.GetComponent<RectTransform>();

        if (previousGOTransform != null)
        {
            currentGOTransform.position = previousGOTransform.position + offset;
        }

        previousGOTransform = currentGOTransform;
    }

    [ContextMenu("Move")]
    void MoveManually ()
    {
        // Nudges the last added object by offset.
        previousGOTransform.position += offset;
    }
}

/*
 * In Awake, marks the listed objects, and optionally this holder, to survive scene loads.
 */
using UnityEngine;

public class SingletonHolder : MonoBehaviour
{
    [SerializeField] private bool alsoKeepThis;
    [SerializeField] private GameObject[] gameObjectsToNotDestroyOnLoad;

    private void Awake()
    {
        foreach (var go in gameObjectsToNotDestroyOnLoad)
        {
            DontDestroyOnLoad(go);
        }
        if (alsoKeepThis)
        {
            DontDestroyOnLoad(this);
        }
    }
}

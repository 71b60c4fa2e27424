/*
 * Loads every asset under a Resources path and returns them all cast to T, in the order
 * Resources.LoadAll yields them.
 */
using System.Collections.Generic;
using UnityEngine;

public static class LoadResources
{
    public static List<T> LoadResourcesFromPath<T> (string pathToLoad)
    {
        Object[] objs = Resources.LoadAll(pathToLoad);

        List<T> loadedResources = new List<T>();
        foreach (var objLoaded in objs)
        {
            loadedResources.Add((T)(object)objLoaded);
        }

        return loadedResources;

    }
}

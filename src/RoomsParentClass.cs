/*
 * Abstract base for anything that can be loaded as a room; calling the base GetRoom throws.
 */
using UnityEngine;
using System;

public abstract class RoomsParentClass : ScriptableObject
{
    public virtual Room GetRoom()
    {
        throw new Exception();
    }
}

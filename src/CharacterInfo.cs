/*
 * Serializable record of one character slot: whether it was created, its name, and its blessing.
 */
using System;
using UnityEngine;

[Serializable]
public class CharacterInfo
{
    public bool hasBeenCreated;
    public string characterName;
    public BlessingOf blessedBy;


    public enum BlessingOf
    {
        /// <summary>
        /// Means no choice has been made; creation cannot be confirmed while it holds.
        /// </summary>
        notSet,
        Ordaricc,
        Abnammu,
        Diano,
        noone
    }
}

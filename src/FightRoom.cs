/*
 * Holds the inspector settings of a room with enemy encounters and exposes them through read-only
 * properties for other code to act on. Cleared state is not stored here but looked up in
 * SaveRoomData for this instance, and TextToShow uses it to choose between the encounter
 * description and the description for coming back to a cleared room.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[System.Serializable]
public class FightRoom : AbstractRoomPrompt
{
    [SerializeField] bool fightEnemiesOnEnter;
    [SerializeField] bool canAvoidFight;
    [SerializeField] List<EnemyEncounter> enemyEncounters;
    [SerializeField] [TextArea] string roomDescriptionOnEncounter;
    [SerializeField] AddStatToCharacter addStatToCharacter;
    [SerializeField] [TextArea] string roomDescriptionWhenComingBackAndRoomIsCleared;
    [SerializeField] bool OnClearGoToRoom;
    [SerializeField] RoomsParentClass roomToGoTo;
    public bool _fightEnemiesOnEnter { 
        get 
        {
            return fightEnemiesOnEnter;
        } 
    }
    public bool _canAvoidFight {
        get 
        { 
            return canAvoidFight;
        } 

    }
    public List<EnemyEncounter> _enemyEncounters {
        get 
        { 
            return enemyEncounters;
        }
    }

    /// <summary>
    /// Queried on every read, so the answer follows whatever SaveRoomData currently holds for this
    /// room.
    /// </summary>
    public bool IsRoomCleared
    {
        get
        {
            return SaveRoomData.Instance.IsThisFightRoomCleared(this);
        }
    }
    public string _roomDescriptionOnEncounter { 
        get { 
            return roomDescriptionOnEncounter;
        } 
    }
    public AddStatToCharacter _addStatToCharacter {
        get { 
            return addStatToCharacter; 
        }
    }
    public string _roomDescriptionWhenComingBackAndRoomIsCleared {
        get
        {
            return roomDescriptionWhenComingBackAndRoomIsCleared;
        }
    }
    public string TextToShow
    {
        get
        {
            // A cleared room shows the return description even though the encounter description is
            // still set.
            if (IsRoomCleared)
            {
                return roomDescriptionWhenComingBackAndRoomIsCleared;
            }
            return roomDescriptionOnEncounter;
        }
    }
    public bool _OnClearGoToRoom
    {
        get
        {
            return OnClearGoToRoom;
        }
    }
    public RoomsParentClass _roomToGoTo
    {
        get 
        { 
            return roomToGoTo;
        }
    }

  
}

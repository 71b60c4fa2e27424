/*
 * Gates a room prompt on where the player came from: AreSpecificEntranceRequirementsMet is true
 * when no source room is required, or when roomNeeded equals RoomManager's previous room.
 */
using UnityEngine;

public abstract class AbstractRoomPrompt 
{
    [SerializeField] bool needsASpecialRoomToComeFrom;
    [SerializeField] Room roomNeeded;
    public bool AreSpecificEntranceRequirementsMet
    {
        get
        {
            if(needsASpecialRoomToComeFrom)
            {
                if(roomNeeded == RoomManager.Instance._previousRoom)
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }
    }
}

using UnityEngine;

public class RoomManager : MonoBehaviour
{
    public static RoomManager Instance;

    [SerializeField] Room currentRoom;
    public Room _currentRoom { get { return currentRoom; } }

    [SerializeField] Room previousRoom;
    public Room _previousRoom { get { return previousRoom; } }

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Loads the room of normal room type, its actually the same but looks cleaner
    /// </summary>
    public void LoadRoom(RoomsParentClass parentRoom)
    {
        // Any RoomsParentClass must override GetRoom, since the base throws.
        LoadRoom(parentRoom.GetRoom());
    }
    public void LoadRoom(Room roomToLoad)
    {
        // Reloading the same room keeps previousRoom, so going back never points at the room
        // itself.
        if (roomToLoad != currentRoom)
        {
            previousRoom = currentRoom;
        }
        currentRoom = roomToLoad;
        RoomUILoader.Instance.LoadRoomUI(roomToLoad); // loading the room inside roomUILoader
        currentRoom.OnEnterFunctions();

        // A fight takes priority over dieOnEnter; a room with both only starts the fight.
        if (currentRoom.AboutToFight)
        {
            FightingManager.Instance.PrepareEncounter(currentRoom._fightRoomData);
        }
        else if (currentRoom._dieOnEnter) //we have to do things first, so we die after it
        {
            DeathManager.Instance.Death();
        }
    }

    /// <summary>
    /// previousRoom is null until a second room has been entered.
    /// </summary>
    public void GoBackToPreviousRoom()
    {
        LoadRoom(previousRoom);
    }
}

/*
 * Chooses and loads the first room of a level. Awake schedules StartGame 0.01 seconds later.
 * StartGame initializes ItemMagazine, CharactersInPosession and CharacterStats in that order, then
 * loads either StartingRoom or a debug room.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class StartGameManager : MonoBehaviour
{
    [SerializeField] private bool loadRoomBasedOnCharacter = true;

    [SerializeField] private bool loadDebuggingRoom;

    [SerializeField] private RoomsParentClass StartingRoom;
    [SerializeField] private RoomsParentClass debugStartingRoom;
    [Header("Different Kingdoms' Starting Rooms")]
    [SerializeField] private RoomsParentClass debugMightStartingRoom;
    [SerializeField] private RoomsParentClass debugWickedStartingRoom;
    [SerializeField] private RoomsParentClass debugBeautyStartingRoom;


    public static StartGameManager Instance;
    private void Awake()
    {
        Instance = this;
        
        // Invoke runs StartGame by name after the delay, not during Awake.
        Invoke("StartGame", 0.01f);
    }

    private void StartGame()
    {
        ItemMagazine.StartScript();
        CharactersInPosession.Instance.StartScript();
        CharacterStats.Instance.StartScript();

        // The blessing chooses a kingdom room only in debug mode; loadRoomBasedOnCharacter alone
        // has no effect.
        if (loadRoomBasedOnCharacter && loadDebuggingRoom)
        {
            // Ordaricc picks the might room, Abnammu the wicked room and Diano the beauty room;
            // notSet and noone keep the serialized debug room.
            switch (CharactersInPosession.Instance.CurrentCharacterInfo.blessedBy)
            {
                case CharacterInfo.BlessingOf.Ordaricc:
                    // Overwrites the serialized field at runtime.
                    debugStartingRoom = debugMightStartingRoom;
                    break;
                case CharacterInfo.BlessingOf.Abnammu:
                    debugStartingRoom = debugWickedStartingRoom;
                    break;
                case CharacterInfo.BlessingOf.Diano:
                    debugStartingRoom = debugBeautyStartingRoom;
                    break;
                default:
                    break;
            }
        }

        RoomManager.Instance.LoadRoom(loadDebuggingRoom ? debugStartingRoom : StartingRoom);
    }
}

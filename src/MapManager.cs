/*
 * Runs a player-drawn map editor: room buttons are spawned into a panel, selected, renamed, linked
 * with lines and deleted, while the panel can be dragged and zoomed by mouse or touch. One room at
 * a time is held in currentlySelectedRoom; selecting it disables its button and enables the edit
 * buttons, and in linking mode the next different room clicked is linked to it and the selection
 * is cleared. Update draws the preview line while linking, lets PinchDetector zoom through
 * ChangeMapSize, and nudges the panel back inside its boundary.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class MapManager : MonoBehaviour
{

    public static MapManager Instance;
   private  List<MapRoom> allMapRoomsSpawned = new List<MapRoom>();

    [SerializeField] GameObject roomPrefabButton;
    [SerializeField] Transform panelToSpawnRoomsInto;

    MapRoom currentlySelectedRoom;

    bool isLinkingRooms;

    [SerializeField] Button linkRoomsTogetherButton;
    [SerializeField] Button changeMapRoomTextButton;
    [SerializeField] Button deleteMapRoomButton;

    [SerializeField] GameObject changeMapRoomNamePanel;
    [SerializeField] TMP_InputField changeMapRoomNameInputField;

    string newNameForMapRoom;
   LineRenderer temporarylineRenderer;


    [Header("Movement and Resizing")]
    [SerializeField] float movingMapSpeed= 1;
    [SerializeField] float clampMapSpeed = 0.5f;
    [SerializeField] float changeMapSizeMultiplier = 1;
    [SerializeField] Vector3 minimiunMapSize;
    [SerializeField] Vector3 maximumMapSize;
    RectTransform maskedMapRectTransform;
    Vector3 lastFrameMouseOrTouchPosition;

   float leftX;
   float rightX;
   float botY;
   float topY;
    [Header("Transforms of boundaries for clamping")]
    [SerializeField] Transform topLeftCornerOfMap;
    [SerializeField] Transform topLeftCornerOfBoundary;
    [SerializeField] Transform botRightCornerOfMap;
    [SerializeField] Transform botRightCornerOfBoundary;

    PinchDetector pinchDetector = new PinchDetector();

    private void Awake()
    {
        // Set in Awake so MapRoom and PinchDetector can reach this instance; a later MapManager
        // would replace it.
        Instance = this;
        temporarylineRenderer = GetComponent<LineRenderer>();
        maskedMapRectTransform = panelToSpawnRoomsInto.GetComponent<RectTransform>();
    }
    public void AddRoom()
    {
        MapRoom dummyRoom = Instantiate(roomPrefabButton,panelToSpawnRoomsInto).GetComponent<MapRoom>();
        allMapRoomsSpawned.Add(dummyRoom);
        // Names come from the current count, so after a deletion a new room can repeat a name:
        // with Room 1 to Room 3 and Room 2 deleted, the next one is Room 3 again.
        dummyRoom.ChangeTextTo("Room " + allMapRoomsSpawned.Count);
       
        if(currentlySelectedRoom!= null)
        {
            linkRoomsTogetherButton.interactable = allMapRoomsSpawned.Count >= 2;
        }
    }

   void LinkRoomsTogether(MapRoom mapRoomToLink)
    {
        // Only the selected room gets isOrigin true, so one line is drawn per link and it belongs
        // to that room.
        currentlySelectedRoom.AddLinkedRoom(mapRoomToLink,true);
        mapRoomToLink.AddLinkedRoom(currentlySelectedRoom, false);

        currentlySelectedRoom.ChangeCanInteractTo(true);
        currentlySelectedRoom = null;
        isLinkingRooms = false;
        changeMapRoomTextButton.interactable = false;
        linkRoomsTogetherButton.interactable = false;
        deleteMapRoomButton.interactable = false;
        temporarylineRenderer.enabled = false;
    }

   public void SelectMapRoom(MapRoom mapRoomToSelect)
    {
        // In linking mode a click with no selection, or on the selected room itself, does nothing
        // and linking stays on.
        if(isLinkingRooms)
        {
            if(currentlySelectedRoom!= null)
            {
                if (currentlySelectedRoom != mapRoomToSelect)
                {
                    LinkRoomsTogether(mapRoomToSelect);
                }
            }
        }
        else
        {
            if (currentlySelectedRoom != null)
            {
                currentlySelectedRoom.ChangeCanInteractTo(true);
            }

            currentlySelectedRoom = mapRoomToSelect;
            currentlySelectedRoom.ChangeCanInteractTo(false);
            changeMapRoomTextButton.interactable = true;
            deleteMapRoomButton.interactable = true;
            linkRoomsTogetherButton.interactable = allMapRoomsSpawned.Count >= 2;
        }
    }

    public void ToggleLinkingMode()
    {
        isLinkingRooms = !isLinkingRooms;
        temporarylineRenderer.enabled = isLinkingRooms;
    }

    private void Update()
    {
        if (temporarylineRenderer.enabled)
        {
            // Both ends sit at z 50; on mobile the pointer end only moves while a finger is down,
            // otherwise it stays where it was.
            temporarylineRenderer.SetPosition(0, new Vector3(currentlySelectedRoom.transform.position.x, currentlySelectedRoom.transform.position.y, 50));
            if(Application.isMobilePlatform)
            {
                if (Input.touchCount > 0)
                {
                    temporarylineRenderer.SetPosition(1, new Vector3(Camera.main.ScreenToWorldPoint(Input.touches[0].position).x, Camera.main.ScreenToWorldPoint(Input.touches[0].position).y, 50));
                }
            }
            else
            {
                temporarylineRenderer.SetPosition(1, new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 50));
            }
        }

        pinchDetector.Tick();
        ClampPosition();
    }

    void ClampPosition()
    {
        // Each value is a map corner's offset from its boundary corner; whenever an edge is inside
        // the boundary the panel moves clampMapSpeed per frame in the direction that closes the
        // gap, so the correction is spread over frames.
        leftX = topLeftCornerOfMap.position.x - topLeftCornerOfBoundary.position.x;
        rightX = botRightCornerOfMap.position.x - botRightCornerOfBoundary.position.x;
        botY = botRightCornerOfMap.position.y - botRightCornerOfBoundary.position.y;
        topY = topLeftCornerOfMap.position.y - topLeftCornerOfBoundary.position.y;

        if (leftX > 0)
        {

            maskedMapRectTransform.position += Vector3.left * clampMapSpeed;
        }
        if (rightX < 0)
        {
            maskedMapRectTransform.position += Vector3.right * clampMapSpeed;
        }
        if (botY > 0)
        {
            maskedMapRectTransform.position += Vector3.down * clampMapSpeed;
        }
        if (topY < 0)
        {
            maskedMapRectTransform.position += Vector3.up * clampMapSpeed;
        }

    }

    public void MoveMapDynamically()
    {
        Vector3 mapToWorldPoint;
        if (Application.isMobilePlatform)
        {
            // Any touch count other than one is ignored, leaving two-finger input to pinch zoom.
            if(Input.touchCount !=1)
            {
                return;
            }
            mapToWorldPoint = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
        }
        else
        {
            mapToWorldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
        mapToWorldPoint.z = 0;
        // A jump of more than one world unit since the last sample is taken as the start of a new
        // drag and only recorded, so the map does not leap: a click 3 units away moves nothing,
        // then 0.2-unit steps pan the panel by 0.2 times movingMapSpeed.
        if (Vector3.Distance(mapToWorldPoint, lastFrameMouseOrTouchPosition) > 1)
        {
            lastFrameMouseOrTouchPosition = mapToWorldPoint;
            return;
        }
        Vector3 delta = mapToWorldPoint - lastFrameMouseOrTouchPosition;
        panelToSpawnRoomsInto.position += (delta * movingMapSpeed);
        lastFrameMouseOrTouchPosition = mapToWorldPoint;
    }

    public void ToggleMapRoomNamePanel()
    {
        changeMapRoomNamePanel.SetActive(!changeMapRoomNamePanel.activeInHierarchy);
        if(changeMapRoomNamePanel.activeInHierarchy)
        {
            changeMapRoomNameInputField.Select();
        }
    }
    public void ConfirmNewNameForSelectedMapRoom()
    {
        changeMapRoomNamePanel.gameObject.SetActive(false);
        // Uses the name last reported to OnInputFieldValueChange rather than reading the input
        // field.
        currentlySelectedRoom.ChangeTextTo(newNameForMapRoom);
        changeMapRoomNameInputField.text = "";
    }

    public void OnInputFieldValueChange(string _newNameForMapRoom)
    {
        newNameForMapRoom = _newNameForMapRoom;
    }

    public void DeleteCurrentlySelectedMapRoom()
    {
        allMapRoomsSpawned.Remove(currentlySelectedRoom);
        // The room is unlinked before destruction so its neighbours drop their entries and any
        // lines pointing at it.
        currentlySelectedRoom.DetachRoomFromOthers();
        Destroy(currentlySelectedRoom.gameObject);

        changeMapRoomTextButton.interactable = false;
        linkRoomsTogetherButton.interactable = false;
        deleteMapRoomButton.interactable = false;
        isLinkingRooms = false;
        temporarylineRenderer.enabled = false;
    }

    public void OnMapSizeSliderValueChange(float value)
    {
        // Sets an absolute uniform scale from the slider, without the min and max clamp that
        // ChangeMapSize applies.
        maskedMapRectTransform.localScale = new Vector3(value, value, 1);
    }
    public void ChangeMapSize(float value)
    {
        Vector3 newScale = maskedMapRectTransform.localScale;
        // Scale grows by the pinch distance change times the multiplier, then each axis is clamped
        // on its own: with multiplier 0.01, scale 1 and fingers spreading 20 pixels, it becomes
        // 1.2 if within the maximum.
        newScale.x += value * changeMapSizeMultiplier;
        newScale.y += value * changeMapSizeMultiplier;

        newScale.x = Mathf.Clamp(newScale.x, minimiunMapSize.x, maximumMapSize.x);
        newScale.y = Mathf.Clamp(newScale.y, minimiunMapSize.y, maximumMapSize.y);

        maskedMapRectTransform.localScale = newScale;
    }

}

/*
 * Represents one room button on the map: it relays clicks to MapManager, follows the pointer when
 * dragged, and keeps its linked rooms plus the lines it drew. Links are recorded on both rooms but
 * a line lives only on the origin, so detaching asks each neighbour to drop its entry and any line
 * it owns toward this room.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class MapRoom : MonoBehaviour
{

    [SerializeField] GameObject lineRendererPrefab;

    [SerializeField] List<MapRoom> mapRoomsAttached = new List<MapRoom>();
    [SerializeField] List<MapRoomLineRenderer> lineRenderersSpawned = new List<MapRoomLineRenderer>();

    Button thisButton;
    TextMeshProUGUI buttonText;
    Vector3 offset;

    private void Awake()
    {
        thisButton = GetComponent<Button>();
        buttonText = GetComponentInChildren<TextMeshProUGUI>();
    }
    public void CallMapManagerSelectRoom()
    {
        MapManager.Instance.SelectMapRoom(this);
    }
    public void AddLinkedRoom(MapRoom mapRoomToAttachTo, bool isOrigin)
    {
        // Duplicates are not checked, so linking the same pair twice adds a second entry and a
        // second line.
        mapRoomsAttached.Add(mapRoomToAttachTo);

        if(isOrigin)
        {
            MapRoomLineRenderer dummyLine = Instantiate(lineRendererPrefab,this.transform).GetComponent<MapRoomLineRenderer>();
            dummyLine.DrawLine(mapRoomToAttachTo.transform);
            lineRenderersSpawned.Add(dummyLine);
        }

    }

    public void ChangeTextTo(string newText)
    {
        buttonText.text = newText;
    }
    public void ChangeCanInteractTo(bool value)
    {
        thisButton.interactable = value;
    }
    public void OnBeginDragMapRoom()
    {
        if (Application.isMobilePlatform)
        {
            // The offset keeps the grabbed point under the pointer instead of snapping the room's
            // centre to it.
            offset = Camera.main.ScreenToWorldPoint(Input.touches[0].position) - transform.position;
        }
        else
        offset = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
    }
    public void OnDragMapRoom()
    {
        if (Application.isMobilePlatform)
        {
            Vector3 point = Camera.main.ScreenToWorldPoint(Input.touches[0].position) - offset;
            point.z = 0;
            transform.position = point;
        }
        else
        {
            Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition) - offset;
            point.z = 0;
            transform.position = point;
        }
    }

    public void DetachRoomFromOthers()
    {
        // Only the neighbours' lists change here; this room's own lines are its children and go
        // when the caller destroys its GameObject.
        foreach(MapRoom m in mapRoomsAttached)
        {
            m.RemoveAttachmentTo(this);
        }
    }

    public void RemoveAttachmentTo(MapRoom mapRoomToDetachFrom)
    {
        mapRoomsAttached.Remove(mapRoomToDetachFrom);

        // Finds the line ending at the detached room; when there is none, as on the non-origin
        // side, Remove returns false and nothing is destroyed.
        MapRoomLineRenderer itemToDestroy = System.Array.Find(lineRenderersSpawned.ToArray(), dummyFind => dummyFind.attachedMapRoom == mapRoomToDetachFrom.transform);
        if(lineRenderersSpawned.Remove(itemToDestroy))
        {
            Destroy(itemToDestroy.gameObject);
        }
        
    }
}

/*
 * Draws a two-point line from its own position to an attached room, refreshed every frame so it
 * follows both rooms while they are dragged; DrawLine must run before the first Update.
 */
using UnityEngine;

public class MapRoomLineRenderer : MonoBehaviour
{
    LineRenderer lineRenderer;
    public Transform attachedMapRoom { get;private set; }

    private void Awake()
    {
        lineRenderer = GetComponent<LineRenderer>();
    }
    public void DrawLine(Transform attachTo)
    {
        attachedMapRoom = attachTo;
        lineRenderer.positionCount = 2;
    }

    private void Update()
    {
        lineRenderer.SetPosition(0, new Vector3(this.transform.position.x, transform.position.y, 50));
        lineRenderer.SetPosition(1, new Vector3(attachedMapRoom.transform.position.x, attachedMapRoom.transform.position.y, 50));
    }
}

/*
 * Turns two-finger pinches into map zoom, passing each frame's change in finger distance to
 * MapManager.ChangeMapSize.
 */
using UnityEngine;

public class PinchDetector
{
    float oldDistance;
    public void Tick()
    {
        if(Input.touchCount == 2)
        {
            // Zero marks a fresh pinch, so its first frame only records the distance.
            if (oldDistance == 0)
            {
                oldDistance = Vector3.Distance(Input.touches[0].position, Input.touches[1].position);
            }
            else
            {
                float newDistance = Vector3.Distance(Input.touches[0].position, Input.touches[1].position);
                MapManager.Instance.ChangeMapSize(newDistance - oldDistance);
                oldDistance = newDistance;
            }
        }
        else
        {
            oldDistance = 0;
        }
    }
}

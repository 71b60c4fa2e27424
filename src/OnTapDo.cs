using UnityEngine;
using UnityEngine.Events;

public class OnTapDo : MonoBehaviour
{
    [SerializeField] private UnityEvent eventToCallOnTap;
    private void Update()
    {
        if (Application.isMobilePlatform)
        {
            // On mobile this fires on every frame that any finger is down, not only when the touch
            // begins.
            if (Input.touchCount > 0)
            {
                eventToCallOnTap?.Invoke();
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                eventToCallOnTap?.Invoke();
            }
        }
    }
}

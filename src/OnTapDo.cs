using UnityEngine;
using UnityEngine.Events;

public class OnTapDo : MonoBehaviour
{
    [SerializeField] private UnityEvent eventToCallOnTap;
    private void Update()
    {
        if (Application.isMobilePlatform)
        {
            // On mobile this fires once, on the frame the first touch begins.
            if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)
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

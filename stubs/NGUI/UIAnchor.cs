// A plain stand-in for NGUI's UIAnchor: once enabled it places its object at relativeOffset of the
// screen's size from the screen's centre (one world unit a pixel), then turns itself off, as NGUI's
// run-once anchors do.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public Vector2 relativeOffset = Vector2.zero;

    void Update()
    {
        Vector3 p = transform.position;
        transform.position = new Vector3(relativeOffset.x * Screen.width, relativeOffset.y * Screen.height, p.z);
        enabled = false;
    }
}

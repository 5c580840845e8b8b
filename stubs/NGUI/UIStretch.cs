// A plain stand-in for NGUI's UIStretch: it only holds the size relative to its container.
using UnityEngine;

public class UIStretch : MonoBehaviour
{
    public Vector2 relativeSize = Vector2.one;
}

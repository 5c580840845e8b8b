// A plain stand-in for NGUI's UIWidget: it holds the colour and alpha a widget would be drawn with.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}

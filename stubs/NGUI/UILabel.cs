// A plain stand-in for NGUI's UILabel: it holds its text and gradient colours.
using UnityEngine;

public class UILabel : UIWidget
{
    public string text = "";
    public Color gradientTop = Color.white;
    public Color gradientBottom = Color.white;
}

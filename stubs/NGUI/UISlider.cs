// A plain stand-in for NGUI's UISlider: it holds its value, kept between 0 and 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    private float mValue;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}

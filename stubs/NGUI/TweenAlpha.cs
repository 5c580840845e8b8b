// A plain stand-in for NGUI's TweenAlpha: while enabled it runs its widget's alpha from `from` to
// `to` over `duration` seconds, then turns itself off.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
    public float from = 1f;
    public float to = 1f;
    public float duration = 1f;

    private float mFactor;

    public void ResetToBeginning()
    {
        mFactor = 0f;
        sample();
    }

    void Update()
    {
        mFactor = duration > 0f ? Mathf.Min(1f, mFactor + Time.deltaTime / duration) : 1f;
        sample();
        if (mFactor >= 1f) enabled = false;
    }

    private void sample()
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null) w.alpha = Mathf.Lerp(from, to, mFactor);
    }
}

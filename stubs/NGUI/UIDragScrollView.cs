// A plain stand-in for NGUI's UIDragScrollView: it hands the OnPress and OnDrag messages that reach
// its object on to the UIScrollView above it.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    void OnPress(bool isPressed)
    {
        find();
        scrollView.Press(gameObject, isPressed);
    }

    void OnDrag(Vector2 delta)
    {
        find();
        scrollView.Drag(delta);
    }

    private void find()
    {
        for (Transform t = transform.parent; scrollView == null && t != null; t = t.parent)
            scrollView = t.GetComponent<UIScrollView>();
    }
}

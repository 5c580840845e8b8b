// A plain stand-in for NGUI's UIScrollView: a press and a drag on the view (its own OnPress and
// OnDrag, or those a UIDragScrollView below it hands on) move the view along its movement axes by
// the drag, one world unit a pixel; when the press ends it calls onDragFinished. mLastPos is where
// the press went down (the pressed object's position). There is no momentum: mMomentum is only held.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom,
    }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public Vector2 customMovement = new Vector2(1f, 0f);
    public float momentumAmount = 35f;
    public OnDragNotification onDragFinished;

    protected Transform mTrans;
    protected Vector3 mLastPos;
    protected Vector3 mMomentum = Vector3.zero;

    protected virtual void Start()
    {
        mTrans = transform;
    }

    public void MoveAbsolute(Vector3 absolute)
    {
        mTrans.position = mTrans.position + absolute;
    }

    public void Press(GameObject pressed, bool isPressed)
    {
        if (isPressed)
        {
            mLastPos = pressed.transform.position;
        }
        else if (onDragFinished != null)
        {
            onDragFinished();
        }
    }

    public void Drag(Vector2 delta)
    {
        // Only along the axes the view moves on, in its own space.
        Vector3 axes = movement == Movement.Horizontal ? new Vector3(1f, 0f, 0f) : movement == Movement.Vertical ? new Vector3(0f, 1f, 0f)
            : movement == Movement.Unrestricted ? new Vector3(1f, 1f, 0f) : (Vector3)customMovement;
        Vector3 offset = mTrans.InverseTransformDirection(delta);
        offset.Scale(axes);
        MoveAbsolute(mTrans.TransformDirection(offset));
    }

    void OnPress(bool isPressed)
    {
        Press(gameObject, isPressed);
    }

    void OnDrag(Vector2 delta)
    {
        Drag(delta);
    }
}

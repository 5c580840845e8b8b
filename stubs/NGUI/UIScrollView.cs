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
        Vector3 offset = mTrans.InverseTransformDirection(delta);
        if (movement == Movement.Horizontal)
        {
            offset.y = 0f;
            offset.z = 0f;
        }
        else if (movement == Movement.Vertical)
        {
            offset.x = 0f;
            offset.z = 0f;
        }
        else if (movement == Movement.Unrestricted)
        {
            offset.z = 0f;
        }
        else offset.Scale((Vector3)customMovement);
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

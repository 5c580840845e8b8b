/*
 * Scroll view that snaps to the nearest child item when a drag ends.
 */
using UnityEngine;

public class Gallery : UIScrollView {

    private UIDragScrollView[] items; 

    void Start()
    {
        base.Start();
        // Replaces any earlier onDragFinished handler. Items are gathered once here, so children
        // added later are not snap targets.
        onDragFinished = MyDelegateFunc;
        items = GetComponentsInChildren<UIDragScrollView>(); 
      }

    /// <summary>
    /// Finds the item whose world position is nearest mLastPos, moves mLastPos there, and shifts
    /// the content by the difference, limited to the allowed axes. With horizontal movement, a
    /// local offset of (12, 3, 0) keeps only the 12.
    /// </summary>
    public void MyDelegateFunc()
    {
        Vector3 keepPostion = mLastPos;
        float minDistance = float.MaxValue; 
        foreach (UIDragScrollView item in items)
        { 
            float distance = Vector3.Distance(item.transform.position, mLastPos);
            if (distance < minDistance)
            {
                minDistance = distance;
                keepPostion = item.transform.position; } 
        }
        Vector3 offset = mLastPos - keepPostion;
        mLastPos = keepPostion;

        if (offset.x != 0f || offset.y != 0f)
        {
            offset = mTrans.InverseTransformDirection(offset);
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
            offset = mTrans.TransformDirection(offset);
        }
        
        // Lerping with 0.67 adds about two thirds of the offset, scaled by 0.01 * momentumAmount,
        // to the current momentum.
        mMomentum = Vector3.Lerp(mMomentum, mMomentum + offset * (0.01f * momentumAmount), 0.67f);
        MoveAbsolute(offset); 
    }
}

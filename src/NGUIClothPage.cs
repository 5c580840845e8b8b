/*
 * Activates the page tree from the root down. It stops at each ClothItem and calls show on it
 * instead of walking that item's children.
 */
using UnityEngine;

public class NGUIClothPage : NGUITogglePage {

    private void doShow(Transform t)
    {
        ClothItem c = t.GetComponent<ClothItem>();
        t.gameObject.active = true;
        if (c)
        {
            c.show();
        }
        else
        {
            for (int i = 0; i < t.GetChildCount(); i++)
            {
                doShow(t.GetChild(i));
            }
        }
    }

    public override void show()
    {
        doShow(transform);
    }
}

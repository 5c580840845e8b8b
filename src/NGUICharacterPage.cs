/*
 * Shows the page by activating objects from the root down. Each branch stops at the first
 * CharacterItem, which gets show called instead of having its children walked.
 */
using UnityEngine;

public class NGUICharacterPage : NGUITogglePage {

    private void doShow(Transform t)
    {
        CharacterItem c = t.GetComponent<CharacterItem>();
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

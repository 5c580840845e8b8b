using UnityEngine;

/// <summary>
/// A tab: a click chooses it in its group, which shows its page and hides the pages of the other
/// tabs in the group.
/// </summary>
public class NGUIToggle : MonoBehaviour {

    public NGUIToggleGroup group;
    public NGUITogglePage page;

    void OnClick()
    {
        group.Choose(this);
    }
}

/// <summary>
/// Sits on the parent of a row of NGUIToggles.
/// </summary>
public class NGUIToggleGroup : MonoBehaviour {

    public void Choose(NGUIToggle t)
    {
        for (int i = 0; i < transform.GetChildCount(); i++)
        {
            NGUIToggle o = transform.GetChild(i).GetComponent<NGUIToggle>();
            if (o && o.page != t.page)
            {
                o.page.gameObject.SetActiveRecursively(false);
            }
        }
        t.page.show();
    }
}

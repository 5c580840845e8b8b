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

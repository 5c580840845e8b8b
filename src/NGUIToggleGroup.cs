using UnityEngine;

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

using UnityEngine;

/// <summary>
/// Sits on the parent of a row of NGUIToggles.
/// </summary>
public class NGUIToggleGroup : MonoBehaviour {

    public void Choose(NGUIToggle toggle)
    {
        for (int i = 0; i < transform.GetChildCount(); i++)
        {
            NGUIToggle other = transform.GetChild(i).GetComponent<NGUIToggle>();
            if (other && other.page != toggle.page)
            {
                other.page.gameObject.SetActiveRecursively(false);
            }
        }
        toggle.page.show();
    }
}

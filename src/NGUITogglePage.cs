using UnityEngine;

/// <summary>
/// The page of an NGUIToggle: its group shows it through show() and hides it otherwise.
/// </summary>
public class NGUITogglePage : MonoBehaviour {

    public virtual void show()
    {
        gameObject.SetActiveRecursively(true);
    }
}

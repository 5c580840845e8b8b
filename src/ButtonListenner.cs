/*
 * Gives a screen one shared click handler: Awake frees unused assets, then recursively walks this
 * object's transform tree and sends clicks from every object whose name contains "Button" to the
 * subclass's ButtonClick.
 */
using UnityEngine;

abstract public class ButtonListenner : MonoBehaviour
{
    virtual public void Awake()
    {
        Resources.UnloadUnusedAssets();
        Find(transform);
    }

    private void Find(Transform t)
    {
        if (t.name.Contains("Button"))
        {
            t.gameObject.AddComponent<UIEventListener>();
            UIEventListener.Get(t.gameObject).onClick = new UIEventListener.VoidDelegate(ButtonClick);
        }
        for (int a = 0; a < t.GetChildCount(); a++)
        {
            Find(t.GetChild(a));
        }
    }

    public abstract void ButtonClick(GameObject button);


    void Update()
    {

    }
}

using UnityEngine;

/// <summary>
/// Fades the widget from opaque to clear over about one second, then clears game.player_die.
/// </summary>
public class FadeOut : MonoBehaviour {
    private UIWidget w;
    private float count;

    public GameController game;

    void Awake()
    {
        w = GetComponent<UIWidget>();
    }

    void OnEnable()
    {
        w.alpha = 1;
        count = 0f;
    }

    void Update()
    {
        if (count < 1.0f)
        {
            count += Time.deltaTime;
            w.alpha = 1 - 1.0f * count;
        }
        else
        {
            w.alpha = 0;
            enabled = false;
            game.player_die = false;
        }
    }
}

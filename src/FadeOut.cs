/*
 * Fades the widget from opaque to transparent over one second each time it is enabled, then
 * disables itself and clears game.player_die. At 0.25 s elapsed, alpha is 0.75.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour {
    private UIWidget widget;
    private float elapsed;

    public GameController game;

    void Awake()
    {
        widget = GetComponent<UIWidget>();
    }

    void OnEnable()
    {
        widget.alpha = 1;
        elapsed = 0f;
    }

    void Update()
    {
        if (elapsed < 1.0f)
        {
            elapsed += Time.deltaTime;
            widget.alpha = 1 - 1.0f * elapsed;
        }
        else
        {
            widget.alpha = 0;
            enabled = false;
            game.player_die = false;
        }
    }
}

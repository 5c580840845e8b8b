using UnityEngine;

/// <summary>
/// The death transition (PlayingButtonListenner.transitionPage): enabled by a death, the widget
/// fades in over about one second, then clears and hands on to GameController.transitionEnd,
/// which brings the player back or starts the replay.
/// </summary>
public class NGUITransitionPage : MonoBehaviour {
    private UIWidget widget;
    private float elapsed;

    public GameController game;

    void Awake()
    {
        widget = GetComponent<UIWidget>();
        game = GameObject.Find("GameController").GetComponent<GameController>();
    }

    void OnEnable()
    {
        widget.alpha = 0;
        elapsed = 0f;
    }

    void Update()
    {
        if (elapsed < 1.0f)
        {
            elapsed += Time.deltaTime;
            widget.alpha = 1.0f * elapsed;
        }
        else
        {
            widget.alpha = 0;
            enabled = false;
            game.transitionEnd();
        }
    }
}

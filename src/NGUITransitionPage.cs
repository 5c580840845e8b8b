using UnityEngine;

/// <summary>
/// The death transition (PlayingButtonListenner.transitionPage): enabled by a death, the widget
/// fades in over about one second, then clears and hands on to GameController.transitionEnd,
/// which brings the player back or starts the replay.
/// </summary>
public class NGUITransitionPage : MonoBehaviour {
    private UIWidget w;
    private float count;

    public GameController game;

    void Awake()
    {
        w = GetComponent<UIWidget>();
        game = GameObject.Find("GameController").GetComponent<GameController>();
    }

    void OnEnable()
    {
        w.alpha = 0;
        count = 0f;
    }

    void Update()
    {
        if (count < 1.0f)
        {
            count += Time.deltaTime;
            w.alpha = 1.0f * count;
        }
        else
        {
            w.alpha = 0;
            enabled = false;
            game.transitionEnd();
        }
    }
}

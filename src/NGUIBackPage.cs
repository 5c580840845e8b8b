/*
 * Restarts a fade each time it is enabled. Once the tween has switched itself off, it disables
 * this component so the return runs once, shows the feature view when the check widget is active,
 * and goes back to the game.
 */
using UnityEngine;

public class NGUIBackPage : MonoBehaviour {
    public TweenAlpha tt;
    public GameController game;
    void Awake()
    {
        game = GameObject.Find("GameController").GetComponent<GameController>();
    }
    void OnEnable()
    {
        tt.ResetToBeginning();
        tt.enabled = true;
    }

	void Update () {
        if (!tt.enabled)
        {
            enabled = false;
            if (game.ui.check.gameObject.active)
            {
                testAndroid.showFeatureview();
            }
            
            game.backToGame();
        }
    }
}

using UnityEngine;
using Privedex.Constant;
using Jalrinor.UI;

/// <summary>
/// The in-game UI of the Playing, Playing_low, Endless and Noviceguidance scenes: the tips before
/// the start, the lives, timer and booster button while playing, the pause page, the death
/// transition and back page, the replay panel, the revive offer once the last life is gone, the
/// checkout and the tutorial's end tips. Its buttons drive GameController.
/// </summary>
public class PlayingButtonListenner : UIButtonListenner
{
    public GameObject tips;
    public GameObject game_page;
    public GameObject pause_page;
    public GameObject replay_page;
    public GameObject revive_page;
    public GameObject end_tips;

    public UILabel time;
    public UILabel life;
    public UILabel replay_text;
    public UISprite daoju;

    public NGUITransitionPage transitionPage;
    public NGUIBackPage back_page;
    public FadeOut fade;
    public CheckoutPage check;

    private GameController game;
    private MyEnvironment environment;
    private int max_life;

    public override void Awake()
    {
        base.Awake();
        game = GameObject.Find("GameController").GetComponent<GameController>();
        environment = MyEnvironment.GetInstance();
        // The pages start hidden and the fades idle; each is shown by the call that needs it.
        pause_page.SetActiveRecursively(false);
        replay_page.SetActiveRecursively(false);
        revive_page.SetActiveRecursively(false);
        end_tips.SetActiveRecursively(false);
        check.gameObject.SetActiveRecursively(false);
        transitionPage.enabled = false;
        back_page.enabled = false;
        fade.enabled = false;
    }

    public override bool ButtonClick(UIEvent button)
    {
        string name = button.name;
        if (name.Equals("Pause"))
        {
            // The pause page stands over this button: a Pause while paused does nothing.
            if (pause_page.active) return true;
            game.pause();
            replay_text.text = game.replay_switch ? "Replay: On" : "Replay: Off";
            pause_page.SetActiveRecursively(true);
            return true;
        }
        else if (name.Equals("Resume"))
        {
            game.pause();
            pause_page.SetActiveRecursively(false);
            return true;
        }
        else if (name.Equals("Restart"))
        {
            game.gameRestart();
            pause_page.SetActiveRecursively(false);
            revive_page.SetActiveRecursively(false);
            end_tips.SetActiveRecursively(false);
            check.gameObject.SetActiveRecursively(false);
            // Back to the tips (a low run has none): the next tap starts the run again.
            tips.SetActiveRecursively(!game.low);
            return true;
        }
        else if (name.Equals("Quit"))
        {
            game.quit();
            return true;
        }
        else if (name.Equals("Next"))
        {
            game.next();
            return true;
        }
        else if (name.Equals("daoju"))
        {
            game.useItem();
            return true;
        }
        else if (name.Equals("ReplaySwitch"))
        {
            game.replaySwitchChange();
            replay_text.text = game.replay_switch ? "Replay: On" : "Replay: Off";
            return true;
        }
        else if (name.Equals("ReplayPause"))
        {
            game.replay.ispause = !game.replay.ispause;
            return true;
        }
        else if (name.Equals("ReplayClose"))
        {
            game.replayClose();
            return true;
        }
        else if (name.Equals("Revive"))
        {
            // The first revive of a run costs 100 coins, later ones diamonds; when the player
            // cannot pay, the offer stays open.
            if (environment.buyResurrection(game.resurrection_times + 1))
            {
                game.resurrection_times++;
                game.resurrection();
            }
            return true;
        }
        else if (name.Equals("GiveUp"))
        {
            revive_page.SetActiveRecursively(false);
            // Endless first settles the record, which picks the checkout's win or failed side.
            if (game.isEndless)
            {
                game.endless_manager.over();
            }
            game.playerController.fail();
            check.show();
            return true;
        }
        return false;
    }

    public void setTime(int t)
    {
        time.text = string.Empty + t;
    }

    public void initLife(int n)
    {
        max_life = n;
        setLife(n);
    }

    public void setLife(int n)
    {
        life.text = n + "/" + max_life;
    }

    public void CloseTips()
    {
        tips.SetActiveRecursively(false);
    }

    /// <summary>
    /// The booster button shows the chosen booster, and only while one is left and none has been
    /// used in this run.
    /// </summary>
    public void ShowGame()
    {
        game_page.SetActiveRecursively(true);
        daoju.spriteName = game.item.icon;
        daoju.gameObject.SetActiveRecursively(game.item_time == 0 && game.item.count > 0);
    }

    /// <summary>
    /// The player has fallen into the water: the controls go away until he is back.
    /// </summary>
    public void si()
    {
        game_page.SetActiveRecursively(false);
    }

    /// <summary>
    /// A revive was bought: the offer closes and the run goes on.
    /// </summary>
    public void huo()
    {
        revive_page.SetActiveRecursively(false);
        ShowGame();
    }

    public void lowDie()
    {
        fade.enabled = true;
        ShowGame();
    }

    /// <summary>
    /// The player is back at the checkpoint and the screen fades back in; with no life left the
    /// revive offer shows instead of the controls.
    /// </summary>
    public void ShowBackPage()
    {
        back_page.enabled = true;
        if (game.life < 1)
        {
            revive_page.SetActiveRecursively(true);
        }
        else
        {
            ShowGame();
        }
    }

    public void ShowReplay(bool show)
    {
        replay_page.SetActiveRecursively(show);
    }

    public void Win()
    {
        game_page.SetActiveRecursively(false);
        check.show();
    }

    public void showEndTips()
    {
        end_tips.SetActiveRecursively(true);
    }
}

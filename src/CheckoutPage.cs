/*
 * Result screen at the end of a level. Awake collects widgets by walking the whole hierarchy. show
 * fills in the time or distance, computes and grants coins, and picks the win/failed and
 * restart/next panels; in freshman mode it only shows all three stars. Once show enables the
 * component, Update waits for the first earned star's UIAnchor to be disabled and then starts the
 * star animations one after another.
 */
using System;
using System.Collections;
using Privedex.Constant;
using UnityEngine;
using Jalrinor.Cs;

public class CheckoutPage : MonoBehaviour
{

    public UILabel time;


    public UILabel coin;

    public UILabel time2;

    public UILabel end_text;

    public UnityEngine.GameObject[] star_a;

    public UnityEngine.GameObject[] star_b;

    private MyEnvironment environment;

    public UISprite ee;

    public GameController game;

    private int p;

    public UnityEngine.GameObject win;

    public UnityEngine.GameObject failed;

    public UnityEngine.GameObject restart;

    public UnityEngine.GameObject next;

    public PlayingButtonListenner ui;

    void Awake()
    {

        star_a = new UnityEngine.GameObject[3];
        star_b = new UnityEngine.GameObject[3];
        find(transform);
        environment = MyEnvironment.GetInstance();

        game = UnityEngine.GameObject.Find("GameController").GetComponent<GameController>();
    }

    /// <summary>
    /// Depth-first walk over every descendant. Star names must end in 1, 2 or 3, and those
    /// containing "_a_" fill star_a: star_a_2 goes to star_a[1].
    /// </summary>
    private void find(UnityEngine.Transform t)
    {
        if (t.name.Contains("text"))
        {
            if (t.name.Equals("coin_text"))
            {
                coin = t.GetComponent<UILabel>();
            }
            if (t.name.Equals("time_text"))
            {
                time = t.GetComponent<UILabel>();
            }
            if (t.name.Contains("end_text"))
            {
                end_text = t.GetComponent<UILabel>();
            }
        }
        if (t.name.Contains("win")) win = t.gameObject;
        if (t.name.Contains("failed")) failed = t.gameObject;
        if (t.name.Contains("Restart")) restart = t.gameObject;
        if (t.name.Contains("Next")) next = t.gameObject;
        if (t.name.Contains("star_"))
        {
            int num = int.Parse(t.name.Substring(t.name.Length - 1));
            if (t.name.Contains("_a_")) star_a[num - 1] = t.gameObject;
            else star_b[num - 1] = t.gameObject;
        }
        for (int i = 0; i < t.GetChildCount(); i++)
        {
            find(t.GetChild(i));
        }

    }

    /// <summary>
    /// Activates a subtree but skips stars, the win and failed panels with their children, and in
    /// freshman mode the Next button. show sets those individually.
    /// </summary>
    private void notify(UnityEngine.Transform t)
    {
        if (t.name.Contains("star")) return;
        if (game.freshman && t.name.Contains("Next")) return;
        if (t.gameObject == win || t.gameObject == failed) return;
        t.gameObject.active = true;
        for (int i = 0; i < t.GetChildCount(); i++)
        {
            notify(t.GetChild(i));
        }
    }

    public void show()
    {
        // show may run before Awake, so it calls Awake itself when game is unset.
        if (game == null)
            Awake();
        enabled = true;

        if (game.freshman)
        {
            notify(transform);
            win.active = true;
            for (int i = 0; i < 3; i++)
            {
                star_b[i].active = true;
            }
            for (int i = 0; i < 3; i++)
            {
                star_a[i].active = true;
                star_a[i].GetComponent<UISprite>().alpha = 0;
            }
            return;
        }
        // ads flips between 0 and 1, so an ad appears on every second result screen.
        environment.ads ^= 1;
        if (environment.ads == 0)
        {
            testAndroid.showAds();
        }

        // last_time 125.7 floors to 125, which shows as 02:05.
        int last_t = UnityEngine.Mathf.FloorToInt(game.last_time);
        int m = last_t / 60;
        int s = last_t % 60;
        // The base reward grows with the scene: scene 1 gives 20 and scene 3 gives 120.
        int coins = (environment.Scene - 1) * 50 + 20;

        string minutesText = string.Empty + m;
        string secondsText = string.Empty + s;
        if (m < 10)
        {
            minutesText = "0" + m;
        }
        if (s < 10) secondsText = "0" + s;
        notify(transform);
        last_t = game.star_num;
        if (!game.isEndless)
        {
            for (int i = 0; i < 3; i++)
            {

                star_b[i].active = true;
            }
        }
        if (game.playerController.win)
        {
            Win();
        }
        if (game.isEndless)
        {
            ee.spriteName = "mishutubiao";
            time2.text = "Meter";
            time.text = string.Empty + game.endless_manager.me + "m";
            // In endless mode the reward is the meters run plus a random 50 to 99, so 300 m gives
            // 350 to 399.
            coins = game.endless_manager.me + UnityEngine.Random.Range(50, 100);
            FlurryLogger.Instance.Endless_Play_Meter(environment.game_days, game.endless_manager.me);
            if (game.endless_manager.win)
            {
                end_text.text = "New Record!!!";
            }
            else end_text.text = "Top record is " + environment.Endless_Meter + "m.";
            end_text.gameObject.active = true;
        }
        else
        {
            end_text.text = string.Empty;
            time2.text = "Time";
            time.text = string.Empty + minutesText + ":" + secondsText;
            if (game.playerController.win)
            {
                // Win bonus is floor((current_time - last_time + 10) * 20 / current_time), not
                // below 0, plus 10 for three stars. With 60 and 40 that is 30 * 20 / 60 = 10. A
                // loss pays a random 10 to 19 instead.
                coins += Mathf.Max(Mathf.FloorToInt((game.current_time - game.last_time + 10) * 20 / game.current_time), 0);
                if (game.star_num == 3)
                {
                    coins += 10;
                }
            }
            else coins = UnityEngine.Random.Range(10, 20);

        }
        FlurryLogger.Instance.Coins_Out("FinishGame", coins);
        environment.Cash += coins;

        Privedex.Constant.MyAchievement.GetInstance().Get_free_coins += coins;
        coin.text = "+" + coins;
        if (!game.isEndless)
        {
            failed.active = !game.playerController.win;
            win.active = game.playerController.win;
        }
        else
        {
            failed.active = !game.endless_manager.win;
            win.active = game.endless_manager.win;
        }
        // Restart and Next always follow playerController.win, in both modes.
        restart.SetActiveRecursively(!game.playerController.win);
        next.SetActiveRecursively(game.playerController.win);
    }



    private IEnumerator WaitAndPrint(float waitTime, UnityEngine.GameObject star, int n)
    {
        yield return new UnityEngine.WaitForSeconds(waitTime);
        // The star becomes visible only after the delay, then plays its "Day1" clip.
        star.GetComponent<UISprite>().alpha = 1;
        star.animation.Play("Day1");
    }

    IEnumerator WaitAndPrint2(float waitTime)
    {
        yield return new UnityEngine.WaitForSeconds(waitTime);
        ui.showEndTips();
    }

    public void Win()
    {
        // Prepares only the earned stars, invisible at alpha 0, so Update's coroutines can reveal
        // them.
        for (int i = 0; i < game.star_num; i++)
        {
            star_a[i].active = true;
            star_a[i].GetComponent<UISprite>().alpha = 0;
        }
    }

    /// <summary>
    /// Turns itself off at once on a loss. Otherwise it waits until the star anchor is disabled, so
    /// the stars sit at their final positions before animating.
    /// </summary>
    public void Update()
    {
        if (!game.playerController.win)
        {
            enabled = false;
            return;
        }
        if (game.freshman)
        {
            if (!star_a[0].GetComponent<UIAnchor>().enabled)
            {
                enabled = false;
                for (int i = 0; i < 3; i++)
                {
                    // In freshman mode each of the three stars is moved under a new unit-scale
                    // parent placed at the star's position. The end tips appear after 3 s.
                    UnityEngine.Transform p = new GameObject().transform;
                    p.parent = star_a[i].transform.parent;
                    p.position = star_a[i].transform.position;
                    p.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
                    star_a[i].transform.parent = p.transform;
                    StartCoroutine(WaitAndPrint(0.1f + 0.8f * i, star_a[i], i));
                }
                StartCoroutine(WaitAndPrint2(0 + 3f));
            }
            return;
        }
        if (!star_a[0].GetComponent<UIAnchor>().enabled)
        {
            enabled = false;
            // Stars start 0.1, 0.9 and 1.7 s apart. The star is detached while its parent moves
            // onto it, so the star keeps its world position.
            for (int i = 0; i < game.star_num; i++)
            {
                UnityEngine.Transform p = star_a[i].transform.parent;
                star_a[i].transform.parent = null;
                p.position = star_a[i].transform.position;
                star_a[i].transform.parent = p;
                StartCoroutine(WaitAndPrint(0.1f + 0.8f * i, star_a[i], i));
            }
        }
    }
}

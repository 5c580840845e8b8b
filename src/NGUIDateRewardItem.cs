/*
 * Shows one day of the seven-day daily reward. init runs once, on the first show: it finds child
 * widgets and the ancestor NGUIMainPage, works out today's slot, reads the day number from the
 * object name and sets the reward text. show marks past and current days as received and masks
 * future ones. Get, used on today's slot, records the claim on the main page, plays the received
 * animation, and pays coins or, on day 7, grants the clothing item if it is not yet owned.
 */
using UnityEngine;
using System.Collections;
using Privedex.Constant;
using Jalrinor.Cs;
using System;
using Privedex.Info;

public class NGUIDateRewardItem : MonoBehaviour {

    public int num;
    public GameObject all;
    public GameObject receive;
    public GameObject mask;
    public GameObject get;
    public GameObject ot;
    public UISprite icon;

    public UILabel cash;

    private MyEnvironment environment = MyEnvironment.GetInstance();
    private bool has_init = false;
    private NGUIMainPage ui;

    private int today;

    void find(Transform t)
    {
        for (int i = 0; i < t.GetChildCount(); i++)
        {
            find(t.GetChild(i));
        }

        if (t.name.Equals("all"))
        {
            all = t.gameObject;
        }
        if (t.name.Equals("received"))
        {
            receive = t.gameObject;
        }
        if (t.name.Equals("mask"))
        {
            mask = t.gameObject;
        }
        if (t.name.Equals("cash"))
        {
            cash = t.GetComponent<UILabel>();
        }
        if (t.name.Equals("icon"))
        {
            icon = t.GetComponent<UISprite>();
        }
        if (t.name.Equals("get_daily_reward"))
        {
            get = t.gameObject;
        }
        if (t.name.Equals("out"))
        {
            ot = t.gameObject;
        }
    }

    void findf(Transform t)
    {
        if (t.GetComponent<NGUIMainPage>() != null)
        {
            ui = t.GetComponent<NGUIMainPage>();
            return;
        }
        findf(t.parent);
    }

    void init()
    {
        if (has_init)
        {
            return;
        }

        find(transform);
        findf(transform);
        // Maps the running day count onto 1 to 7: day 8 gives 1 and day 14 gives 7; a count of 0
        // gives 0, because C# remainders keep the sign.
        today = (ui.daily_days - 1) % 7 + 1;
        has_init = true;
        // The object must be named with its day number, "1" to "7".
        num = int.Parse(name);

        if (cash != null)
        {
            if (num != 7)
            {
                cash.text = "x" + environment.getAward(num).cash;
            }
            else
            {
                cash.text = "x1";
            }
        }

        // Day 7 normally shows "x1"; once clothing (1, 3) is owned and other_week is set, it shows
        // the coin icon and coin amount instead.
        if (environment.getCloth(1, 3).have == 1 && num == 7 && environment.other_week)
        {
            icon.spriteName = "manjingbi01";
            cash.text = "x" + environment.getAward(num).cash;
        }

        // Only today's slot, while first_got is set, keeps its collider and animation; every other
        // slot loses both, so it cannot be clicked or animated.
        if (num == today && ui.first_got)
        {
        }
        else
        {
            if (get.collider != null)
            {
                Destroy(get.collider);
            }
            
            Destroy(receive.animation);
        }
    }

    System.Collections.IEnumerator WaitAndPrint(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        receive.animation.Play("Day1");
    }

    //get as a reward
    public void Get()
    {
        // The collider goes first, so the slot stops receiving clicks before the reward is paid.
        Destroy(get.collider);
        ui.GetDaily();
        receive.GetComponent<UISprite>().alpha = 1;
        receive.animation.Play("Day1");

        Clothes c = environment.getCloth(1, 3);
        // Day 7 grants clothing (1, 3) while it is not owned, whatever other_week says; otherwise
        // the day's cash award goes to Cash and to the free-coin achievement counter.
        if (num == 7 && c.have == 0)
        {
            //get as clothes
            c.have = 1;
            c.save();
        }
        else
        {
            int coins = environment.getAward(num).cash;
            environment.Cash += coins;
            Singleton<FlurryLogger>.Instance.Coins_Out("DailyBonus", coins);
            MyAchievement.GetInstance().Get_free_coins += coins;
        }
    }

    //显示奖励
    public void show()
    {
        init();
        gameObject.active = true;
        // With today = 3, slots 1 to 3 show the received mark and slots 4 to 7 show the mask.
        receive.active = num <= today;
        if (num == today && ui.first_got)
        {
            // Today's unclaimed mark starts transparent; Get sets alpha to 1 and plays the
            // animation to reveal it.
            receive.GetComponent<UISprite>().alpha = 0;
        }
        ot.active = receive.active;
        mask.active = num > today;
        all.SetActiveRecursively(true);
    }
}

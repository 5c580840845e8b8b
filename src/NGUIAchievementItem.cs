/*
 * Shows one achievement row. Awake collects child widgets by name, walks up to the NGUIMainPage
 * and takes a sequential number from the parent NGUIAchievementList. It renames itself with that
 * number and loads that achievement from the environment. refresh redraws the progress, the claim
 * button or the done mark from the complete and have flags, and reports claimable rewards to the
 * main page. Reward marks the reward taken, saves, pays diamonds and redraws.
 */
using UnityEngine;
using Privedex.Info;
using Privedex.Constant;
using Jalrinor.Cs;

public class NGUIAchievementItem : MonoBehaviour {

    private Achievement a;

    public int num;
    public UILabel id;
    public UILabel description;
    public UILabel money;
    public UILabel text;
    public UILabel progress_text;
    public UISprite icon;
    public UISprite baoshi;
    public UISlider progress_bar;
    public GameObject complete;
    public GameObject receive;
    public GameObject bg;
    public GameObject progress_page;
    public GameObject progress_in;
    private MyEnvironment environment;
    private int count;
    private NGUIMainPage ui;

    public int type;

    /// <summary>
    /// Children are searched before the node itself, so among duplicate names the last one visited
    /// wins, with ancestors after descendants.
    /// </summary>
    void find(Transform t)
    {
        for (int i = 0; i < t.GetChildCount(); i++)
        {
            find(t.GetChild(i));
        }

        string nodeName = t.name;

        if (nodeName.Equals("progress_in"))
        {
            progress_in = t.gameObject;
        }
        if (nodeName.Equals("progress_text"))
        {
            progress_text = t.GetComponent<UILabel>();
        }
        if (nodeName.Equals("progress_bar"))
        {
            progress_bar = t.GetComponent<UISlider>();
        }
        if (nodeName.Equals("progress_page"))
        {
            progress_page = t.gameObject;
        }
        if (nodeName.Equals("id"))
        {
            id = t.GetComponent<UILabel>();
        }
        if (nodeName.Equals("description"))
        {
            description = t.GetComponent<UILabel>();
        }
        if (nodeName.Equals("money"))
        {
            money = t.GetComponent<UILabel>();
        }
        if (nodeName.Equals("icon"))
        {
            icon = t.GetComponent<UISprite>();
        }
        if (nodeName.Equals("jingbi_01"))
        {
            baoshi = t.GetComponent<UISprite>();
        }
        if (nodeName.Equals("complete"))
        {
            complete = t.gameObject;
        }
        if (nodeName.Equals("receive"))
        {
            receive = t.gameObject;
        }
        if (nodeName.Equals("bg"))
        {
            bg = t.gameObject;
        }
        if (nodeName.Equals("clalm"))
        {
            this.text = t.GetComponent<UILabel>();
        }
    }

    /// <summary>
    /// Needs an NGUIMainPage on this object or an ancestor; the walk goes up one parent at a time
    /// until it finds one.
    /// </summary>
    void findf(Transform t)
    {
        if (t.GetComponent<NGUIMainPage>() != null)
        {
            ui = t.GetComponent<NGUIMainPage>();
        }
        else
        {
            findf(t.parent);
        }
    }

    void Awake()
    {
        find(transform);
        findf(transform);
        // Num pre-increments, so rows get 1, 2, 3 in the order their Awake runs, and that number
        // picks the achievement.
        num = transform.parent.GetComponent<NGUIAchievementList>().Num();
        // Zero-pads to two digits: 7 becomes "07" and 12 stays "12".
        if (num < 10)
        {
            name = "0" + num;
        }
        else
        {
            name = string.Empty + num;
        }

        environment = MyEnvironment.GetInstance();
        a = environment.getAchievement(num);
        this.money.text = "x" + a.reward;

        //文本
        description.text = a.description;
        id.text = a.name;
        icon.spriteName = a.icon;

        // A description containing a line break gets its stretch height doubled so it fits on two
        // lines.
        if (a.description.Contains("\n"))
        {
            description.GetComponent<UIStretch>().relativeSize.y *= 2;
        }

        refresh();
    }

    void OnEnable()
    {
    }

    private void refreshDate()
    {

    }

    public void refresh()
    {
        a.refresh();

        if (a.complete == 0)
        {
            // type picks the unit: 0 shows raw counts, 1 divides by 60 and 2 by 3600, using
            // integer division, so num 150 and target 600 with type 1 show "2 / 10".
            if (type == 0)
            {
                progress_text.text = a.num + " / " + a.target_num;
            }
            else if (type == 1)
            {
                progress_text.text = a.num / 60 + " / " + a.target_num / 60;
            }
            else if (type == 2)
            {
                progress_text.text = a.num / 3600 + " / " + a.target_num / 3600;
            }
        }

        // have == 1 means the reward was taken, so only the done mark shows.
        if (a.have == 1)
        {
            complete.active = true;
            receive.SetActiveRecursively(false);
            money.gameObject.SetActiveRecursively(false);
        }
        else
        {
            complete.active = false;
            money.gameObject.SetActiveRecursively(true);
            // Every refresh that finds the achievement complete but unclaimed calls
            // Award_Remind_add; Reward calls Award_Remind_sub before its own refresh.
            if (a.complete == 1)
            {
                receive.SetActiveRecursively(true);
                progress_page.SetActiveRecursively(false);
                ui.Award_Remind_add();
            }
            else
            {
                receive.SetActiveRecursively(false);
                progress_page.SetActiveRecursively(true);
                // Fraction done, for example 30 of 120 gives 0.25; at exactly 0 the fill object is
                // hidden.
                progress_bar.value = (a.num * 1.0f) / a.target_num;
                if (progress_bar.value == 0f)
                {
                    progress_in.active = false;
                }
            }
        }

        // These parts are re-enabled on every refresh, whichever branch ran above.
        bg.SetActiveRecursively(true);
        icon.gameObject.SetActiveRecursively(true);
        id.gameObject.SetActiveRecursively(true);
        description.gameObject.SetActiveRecursively(true);
    }

    public void Reward()
    {
        // Order: drop the reminder, set have and save, then add the reward to Diamond and log it;
        // the final refresh takes the have == 1 branch.
        ui.Award_Remind_sub();
        a.have = 1;
        a.save();
        environment.Diamond += a.reward;
        Singleton<FlurryLogger>.Instance.Bucks_Out("Achievements", a.reward);
        refresh();
    }
}

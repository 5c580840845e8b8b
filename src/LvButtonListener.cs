/*
 * Drives one level button in the level list. Awake finds its child widgets by exact name, reads
 * its level number from the GameObject name and subscribes to the environment's scene and level
 * events. SetScene rebuilds the button for a scene: it looks up the saved Level record and shows
 * the best time, the locked or unlocked page, and lit or dim stars. setLevel highlights the button
 * only when its level matches the selected one.
 */
using UnityEngine;
using Privedex.Constant;
using Jalrinor.Scenes;
using Jalrinor.UI;
using Privedex.Info;

/**
 * LV按钮监听器
 * 处理游戏界面的关卡按钮事件
 ***/
public class LvButtonListener : MonoBehaviour
{
    private float time = 0;

    //星星数
    public int star;
    //关卡数
    public int lv;
    //场景
    public int scene;

    //时间
    private UILabel time_text;
    //关卡名称
    private UILabel lv_name_text;

    //星星数量：亮星星和暗星星(用于未解锁)
    public GameObject[] star_a;
    public GameObject[] star_b;

    //键值
    private string key;

    public GameObject page_locked;
    public GameObject page_lv;

    //关卡信息
    private Level l;

    //贴图
    private UISprite sprite;
    private string choose = "button_02";
    private string unchoose = "button";

    void Awake()
    {
        // Fresh arrays replace any set in the inspector; find then fills their three slots from
        // the star_a_0N and star_b_0N children.
        star_a = new GameObject[3];//3颗星的数量
        star_b = new GameObject[3];

        find(transform);//寻找组件

        scene = MyEnvironment.GetInstance().Scene;//获取当前环境中的场景
        // The object must be named with a plain integer such as "5"; once renamed to "lv_5",
        // parsing the name again would throw.
        lv = int.Parse(name);//获取name，获得当前关卡
        name = "lv_" + lv;//name重新命名

        MyEnvironment.GetInstance().onHandleAction += new MyEnvironment.OnHandleAction(SetScene);
        MyEnvironment.GetInstance().onLevelChange += new MyEnvironment.OnLevelChange(setLevel);
        SetScene(scene);//设置场景
        setLevel(MyEnvironment.GetInstance().Lv);//设置关卡
    }

    //选择关卡
    private void Choose()
    {
        sprite.spriteName = choose;
    }

    //未选择关卡(图片反色)
    private void Unchoose()
    {
        sprite.spriteName = unchoose;
    }

    //参数Lv说明：用于判断是否正在选择此关卡，选中的关卡背景亮，没选中背景暗(其实这些都是两个背景贴图，选中背景为白正常色色，没选中背景为反色)
    //点击关卡列表时用到
    private void setLevel(int lv)
    {
        if (this.lv == lv)
        {
            Choose();
        }
        else
        {
            Unchoose();
        }
    }

    private void SetScene(int scene)
    {
        this.scene = scene;
        // For scene 2, level 5 the key is "level_2_5" and the label reads "2-5".
        key = "level_" + scene + "_" + lv;//键值
        lv_name_text.text = scene + "-" + lv;//关卡名字

        //通过键值读取配置的关卡信息
        l = (MyEnvironment.GetInstance().info[key] as Level);//关卡信息
        star = l.star;//当前是多少颗星

        int best_time = l.best_time;//最佳时间
        // Example: 125 seconds gives m = 2 and s = 5, shown as "02:05"; minutes of 100 or more
        // keep all their digits.
        int m = best_time / 60;//计算时间格式的，把关卡的时间转换成分秒的形式
        int s = best_time % 60;
        string m_s = string.Empty + m;//以下计算是保证时间是两位数
        string s_s = string.Empty + s;
        if (m < 10)
        {
            m_s = "0" + m_s;
        }
        if (s < 10)
        {
            s_s = "0" + s_s;
        }

        time_text.text = m_s + ":" + s_s;

        //是否已经购买了这一关（关卡是否被解锁）
        if (l.have == 1)
        {
            page_locked.SetActiveRecursively(false);
            page_lv.SetActiveRecursively(true);
        }
        else
        {
            page_locked.SetActiveRecursively(true);
            page_lv.SetActiveRecursively(false);
        }
        //隐藏多余的星星
        for (int i = star; i < 3; i++)
        {
            star_a[i].active = false;
            star_b[i].active = true;
        }
        for (int i = 0; i < star; i++)
        {
            star_b[i].active = false;
            star_a[i].active = true;
        }
    }

    void OnDestroy()
    {
        // Removes both handlers added in Awake, so a destroyed button is not called on later scene
        // or level changes.
        MyEnvironment.GetInstance().onHandleAction -= new MyEnvironment.OnHandleAction(SetScene);
        MyEnvironment.GetInstance().onLevelChange -= new MyEnvironment.OnLevelChange(setLevel);
    }

    private void find(Transform t)
    {
        // Depth-first: each child's subtree is searched before its own name is checked, and
        // page_lv and page_locked found here replace inspector values.
        int count = t.GetChildCount();
        for (int i = 0; i < count; i++)
        {
            Transform t1 = t.GetChild(i);
            find(t1);
            if (t1.name.Equals("button_01"))
            {
                sprite = t1.GetComponent<UISprite>();//贴图
            }
            if (t1.name.Equals("time"))
            {
                time_text = t1.GetComponent<UILabel>();//time文本
            }
            if (t1.name.Equals("lv"))
            {
                lv_name_text = t1.GetComponent<UILabel>();//lv文本
            }
            if (t1.name.Equals("star_a_01"))
            {
                star_a[0] = t1.gameObject;//亮星星
            }
            if (t1.name.Equals("star_a_02"))
            {
                star_a[1] = t1.gameObject;
            }
            if (t1.name.Equals("star_a_03"))
            {
                star_a[2] = t1.gameObject;
            }
            if (t1.name.Equals("star_b_01"))
            {
                star_b[0] = t1.gameObject;//暗星星
            }
            if (t1.name.Equals("star_b_02"))
            {
                star_b[1] = t1.gameObject;
            }
            if (t1.name.Equals("star_b_03"))
            {
                star_b[2] = t1.gameObject;
            }
            if (t1.name.Equals("button_lv"))
            {
                page_lv = t1.gameObject;//关卡的页面背景
            }
            if (t1.name.Equals("button_locked"))
            {
                page_locked = t1.gameObject;//未解锁的关卡的页面背景
            }
        }
    }
}

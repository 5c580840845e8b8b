/*
 * Runs the level-selection screen. Awake finds the diamond, cash and power shop openers among its
 * children, hides the shop and the buy-level dialog, and shows the star total. It also subscribes
 * SceneChange to the environment so the left and right arrows follow the current scene.
 * ButtonClick routes each click by the button's name: an unlocked level starts through the Loading
 * scene, a locked one opens the buy dialog, and shop buttons buy through item components or the
 * environment, falling back to the diamond shop when a purchase returns false. Update gives Escape
 * a layered back behaviour.
 */
using Privedex.Constant;
using Privedex.Info;
using System.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Scenes;
using Jalrinor.Storage;
using Jalrinor.UI;

public class GameListButtonListenner : UIButtonListenner
{

    public SceneManager scenemanager;
    private MyEnvironment environment;
    public UILabel star;
    public GameObject left;
    public GameObject right;
    public NGUIBuySceneDialog buy_scene_dialog;
    public UIScrollView scroll;


    private void find()
    {
        // The checks are separate ifs, not else-if, so a child whose name holds several keywords
        // is stored in each matching field, and a later child overwrites an earlier match.
        ShopOpen[] sp = GetComponentsInChildren<ShopOpen>();
        foreach (ShopOpen s in sp)
        {
            if (s.name.Contains("diamond"))
            {
                diamond = s;
            }
            if (s.name.Contains("cash"))
            {
                cash = s;
            }
            if (s.name.Contains("power"))
            {
                power = s;
            }
        }
    }

    public override void Awake()
    {
        base.Awake();
        find();
        environment = MyEnvironment.GetInstance();
        this.scenemanager = SceneManager.GetInstance();
        this.shop.gameObject.SetActiveRecursively(false);
       
        this.buy_scene_dialog.gameObject.SetActiveRecursively(false);
        star.text = string.Empty + environment.Star;
        environment.onHandleAction += new MyEnvironment.OnHandleAction(SceneChange);
        // The direct call sets the arrows for the scene already current, without waiting for the
        // event to fire.
        SceneChange(environment.Scene);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // A new delegate with the same target and method compares equal in C#, so this removes the
        // handler added in Awake.
        environment.onHandleAction -= new MyEnvironment.OnHandleAction(SceneChange);
    }

    private void showBuyLevel(NGUILvItem l)
    {
        buy_scene_dialog.show(l);
    }

    public override bool ButtonClick(UIEvent button)
    {
        if (button.name.Equals("gogogo"))
        {
            NGUILvItem v = button.transform.parent.GetComponent<NGUILvItem>();
            // A level whose have flag is 0 is not started, yet the click is still reported as
            // handled.
            if (v.l.have == 0)
            {
                return true;
            }
            // The chosen scene and level are written to the environment before the scene switch.
            environment.Scene = v.scene;
            environment.Lv = v.lv;
            Hashtable t = new Hashtable();
            // Loading is told which scene to open next: "Character" when SysLevelHigh is true,
            // otherwise "Playing_low"; the params must be set before LoadLevel.
            if (SysInfoManager.SysLevelHigh)
            {
                t.Add("Scene", "Character");
            }
            else
            {
                t.Add("Scene", "Playing_low");
            }
            scenemanager.SetSceneParams("Loading", t);
            Application.LoadLevel("Loading");
            return true;
        }
        else if (button.name.Equals("locked"))
        {
            NGUILvItem zaer = button.transform.parent.GetComponent<NGUILvItem>();
            showBuyLevel(zaer);
            return true;
        }
        else if (button.name.Contains("back"))
        {
            Application.LoadLevel("Main");
            return true;
        }
        else if (button.name.Contains("shop_open"))
        {
            button.GetComponent<ShopOpen>().open();
            toggleNotify(shop.transform);
            Singleton<FlurryLogger>.Instance.Shop_Open("ClickShop");
            return true;
        }
        else if (shop.active && button.name.Contains("shop_quit"))
        {
            CloseShop();
            return true;
        }
        else if (button.name.Contains("shop_buy_diamond"))
        {
            NGUIDiamondItem zaer = button.transform.parent.GetComponent<NGUIDiamondItem>();
            zaer.buy();
            return true;
        }
        else if (button.name.Contains("shop_buy_coin"))
        {
            NGUICoinItem zaer = button.transform.parent.GetComponent<NGUICoinItem>();
            // A coin purchase that returns false calls choose on the diamond shop opener instead.
            if (!zaer.buy())
            {
                diamond.choose();
            }
            return true;
        }
        else if (button.name.Contains("shop_buy_power"))
        {
            if (!environment.buyPower())
            {
                diamond.choose();
            }
            return true;
        }
        else if (button.name.Contains("shop_buy_max_power"))
        {
            testAndroid.purchase(0);
            return true;
        }
        else if (button.name.Contains("buy_scene_no"))
        {
            buy_scene_dialog.gameObject.SetActiveRecursively(false);
            return true;
        }
        else if (button.name.Contains("buy_scene_yes"))
        {
            // On a failed unlock the dialog stays open and the diamond shop opens, logged with the
            // reason "UnlockLevel".
            if (buy_scene_dialog.buy())
            {
                buy_scene_dialog.gameObject.SetActiveRecursively(false);
            }
            else
            {
                diamond.open();
                toggleNotify(shop.transform);
                Singleton<FlurryLogger>.Instance.Shop_Open("UnlockLevel");
            }
            return true;
        }
        return false;
    }

    private void SceneChange(int scene)
    {
        // Both arrows are reset to visible first, so moving from scene 1 to scene 2 brings the
        // left arrow back; scene 1 hides left and scene 4 hides right.
        left.active = true;
        right.active = true;
        if (scene == 1)
        {
            left.active = false;
        }
        if (scene == 4)
        {
            right.active = false;
        }
    }

    private void CloseShop()
    {
        testAndroid.showFeatureview();
        shop.gameObject.SetActiveRecursively(false);
    }

    private void Update()
    {
        // Escape closes the top layer first: an active shop, then the buy dialog, and only when
        // neither is open does it load Main.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (shop.active)
            {
                CloseShop();
                return;
            }
            if (buy_scene_dialog.gameObject.active)
            {
                buy_scene_dialog.gameObject.SetActiveRecursively(false);
                return;
            }
            
            Application.LoadLevel("Main");
            return;
        }
    }
}

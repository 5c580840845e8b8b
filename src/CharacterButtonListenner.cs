/*
 * Drives the character-selection scene. ButtonClick routes each click by matching the button's
 * name or its attached component, and the first match handles it and returns true. Choosing a
 * character or cloth writes to the shared MyEnvironment singleton, which CharacterItem and
 * ClothItem also read. Purchases go through fastbuy, and a failed purchase opens the matching
 * currency shop. Awake must run first: it fetches the environment, spawns the scene background and
 * binds the cash, diamond and power shop panels by child name. Leaving the scene always goes
 * through the Loading scene, with a "Scene" parameter naming the target.
 */
using System;
using System.Collections;
using Privedex.Constant;
using Privedex.Info;
using Jalrinor.Scenes;
using Jalrinor.UI;

public class CharacterButtonListenner : UIButtonListenner
{
    public SceneManager scenemanager;

    public UnityEngine.Transform characters_list;

    public FastBuy fastbuy;

    private MyEnvironment environment;

    public CharacterItem current_character;

    private int character;

    public UnityEngine.GameObject drag_view;

    public NGUIItemPage item_page;

    public ItemInformation item_information;

    /// <summary>
    /// Spins the character turntable around Y in proportion to horizontal drag, at -80 degrees per
    /// unit of delta per second. A 10-pixel drag in a 0.02 s frame turns it by -16 degrees.
    /// </summary>
    private void ondrag(UnityEngine.GameObject t, UnityEngine.Vector2 delta)
    {
        characters_list.localRotation *= UnityEngine.Quaternion.Euler(0, -80 * delta.x * UnityEngine.Time.deltaTime, 0);
    }

    /// <summary>
    /// Returns early when the cloth is already the stored one, so clicking it again loads no
    /// resource.
    /// </summary>
    public void chooseCloth(ClothItem c)
    {

        if (c.num == environment.Cloth)
            return;

        // Materials are looked up as Character/Cloth/<character num>/<cloth num>, for example
        // Character/Cloth/2/3. If none exists, nothing changes and environment.Cloth keeps its old
        // value.
        UnityEngine.Material select_material = UnityEngine.Resources.Load("Character/Cloth/" + current_character.num + "/" + c.num) as UnityEngine.Material;
        if (select_material == null)
            return;
        // Only the first SkinnedMeshRenderer found under the character model gets the new
        // material.
        current_character.character.GetComponentInChildren<UnityEngine.SkinnedMeshRenderer>().material = select_material;
        environment.Cloth = c.num;

    }

    /// <summary>
    /// The previous item is unchosen before the new one is chosen, so its model is hidden first.
    /// The character field mirrors the selection, so clicking the same item again does nothing.
    /// </summary>
    public void chooseCharacter(CharacterItem c)
    {
        if (c.num == character)
            return;
        current_character.Unchoose();
        current_character = c;
        character = c.num;
        // environment can be null if this runs before Awake; the local field and the items are
        // still updated.
        if (environment != null)
            environment.Character = character;
        c.Choose();
    }


    public override void Awake()
    {
        base.Awake();
        environment = MyEnvironment.GetInstance();

        // The background prefab path comes from the current scene number, for example
        // Scenes/3/Background.
        string path = "Scenes/" + environment.Scene + "/Background";
        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(path, typeof(UnityEngine.GameObject)));
        scenemanager = SceneManager.GetInstance();

        // After closeShop, the child ShopOpen panels are bound by name. A name containing several
        // keywords fills each matching field, and a later child overwrites an earlier one.
        closeShop();
        ShopOpen[] shopopens = GetComponentsInChildren<ShopOpen>();
        foreach (ShopOpen shopopen in shopopens)
        {
            if (shopopen.name.Contains("cash"))
                cash = shopopen;
            if (shopopen.name.Contains("diamond"))
                diamond = shopopen;
            if (shopopen.name.Contains("power"))
                power = shopopen;
        }

        // Seeds the local selection from the environment so the first chooseCharacter comparison
        // is correct.
        character = environment.Character;
        UIEventListener.Get(drag_view).onDrag += ondrag;
        fastbuy.close();

    }
    /// <summary>
    /// Goes to Main in endless mode and to GameList otherwise, always through the Loading scene,
    /// which receives the target through the scene params.
    /// </summary>
    private void back()
    {

        Hashtable argus = new Hashtable();
        if (environment.endless)
        {
            argus.Add("Scene", "Main");
        }
        else argus.Add("Scene", "GameList");
        scenemanager.SetSceneParams("Loading", argus);
        UnityEngine.Application.LoadLevel("Loading");

    }
    /// <summary>
    /// Names are matched by substring, so the order of checks matters. fast_buy_ buttons are
    /// handled first, and buttons carrying a CharacterItem, NGUIItemPage, ClothItem or NGUIItem
    /// component are caught before the later name checks. Returns false when nothing matches.
    /// </summary>
    public override bool ButtonClick(UIEvent button)
    {
        if (button.name.Contains("fast_buy_"))
        {
            if (button.name.Contains("yes"))
            {

                // A failed buy opens the diamond shop when the dialog's diamond price is active,
                // otherwise the cash shop. It logs whether a character (type 0) or a cloth
                // triggered it.
                if (!fastbuy.buy())
                {
                    if (fastbuy.diamond.active)
                        diamond.open();
                    else cash.open();
                    if (fastbuy.type == 0)
                        FlurryLogger.Instance.Shop_Open("BuyCharacter");
                    else FlurryLogger.Instance.Shop_Open("BuyCloth");
                    toggleNotify(shop);
                }
                else
                {
                    // On success the item is put on before the dialog closes.
                    fastbuy.dress();
                    fastbuy.close();
                }


            }
            else
            {
                fastbuy.close();
            }
            return true;
        }

        if (button.name.Contains("back"))
        {
            back();

            return true;
        }
        if (button.name.Contains("next"))
        {
            // Starting a level needs at least one power; with none, the power shop opens instead.
            if (environment.Power <= 0)
            {
                power.open();
                toggleNotify(shop);
                FlurryLogger.Instance.Shop_Open("Powerless");
                return true;
            }
            // Both the selected character and the selected cloth must be owned (have != 0). The
            // first unowned one is offered through fastbuy and the level does not start.
            Character cur = environment.getCharactor(environment.Character);//判断当前角色是否购买
            if (cur.have == 0)
            {
                fastbuy.show(cur);
                return true;
            }
            Clothes cc = environment.getCloth(environment.Character, environment.Cloth);//选择的服装是否购买
            if (cc.have == 0)
            {
                fastbuy.show(cc);
                return true;
            }


            // Power is spent only after every check passes. Non-endless levels load Playing or
            // Playing_low depending on SysInfoManager.SysLevelHigh.
            environment.Power -= 1;
            Hashtable argus = new Hashtable();
            if (environment.endless)
            {
                argus.Add("Scene", "Endless");
            }
            else
                if (SysInfoManager.SysLevelHigh)
                    argus.Add("Scene", "Playing");
                else argus.Add("Scene", "Playing_low");
            scenemanager.SetSceneParams("Loading", argus);
            UnityEngine.Application.LoadLevel("Loading");

            return true;
        }
        if (button.name.Contains("shop_quit"))
        {
            closeShop();
            return true;
        }
        if (button.name.Contains("shop_open"))
        {
            button.GetComponent<ShopOpen>().open();
            toggleNotify(shop);
            FlurryLogger.Instance.Shop_Open("ClickShop");
            return true;
        }

        if (button.name.Contains("shop_buy_diamond")) //点击商店购买钻石
        {
            // Shop buy buttons sit under the item they buy, so the item component is read from the
            // parent.
            NGUIDiamondItem diament = button.transform.parent.GetComponent<NGUIDiamondItem>();
            diament.buy();

            return true;
        }
        if (button.name.Contains("shop_buy_coin"))
        {
            NGUICoinItem coin = button.transform.parent.GetComponent<NGUICoinItem>();
            bool havebuy = coin.buy();
            // A coin pack that can't be bought switches to the diamond shop panel.
            if (!havebuy)
            {
                diamond.choose();
            }
            return true;
        }
        if (button.name.Contains("shop_buy_power"))
        {
            if (!environment.buyPower())
            {
                diamond.choose();
            }
            return true;
        }
        if (button.name.Contains("shop_buy_max_power"))
        {
            testAndroid.purchase(0);
            return true;
        }



        if (button.GetComponent<CharacterItem>())
        {
            chooseCharacter(button.GetComponent<CharacterItem>());
            return true;
        }
        if (button.GetComponent<NGUIItemPage>() != null)
        {
            // An item-page button selects its own page within that page's group.
            button.GetComponent<NGUIItemPage>().t.group.Choose(button.GetComponent<NGUIItemPage>().t);
            return true;
        }

        if (button.name.Contains("buy_chararcter"))
        {
            CharacterItem character = button.transform.parent.GetComponent<CharacterItem>();
            fastbuy.show(character);
            return true;
        }
        if (button.GetComponent<ClothItem>())
        {
            chooseCloth(button.GetComponent<ClothItem>());
            return true;
        }
        if (button.name.Contains("buy_cloth"))
        {
            ClothItem cloth = button.transform.parent.GetComponent<ClothItem>();
            fastbuy.show(cloth);
            return true;
        }


        if (button.GetComponent<NGUIItem>() != null)
        {
            button.GetComponent<NGUIItem>().choose();
            item_page.refresh();
            return true;
        }

        // This is an exact match, unlike most checks. A failed buy opens the cash shop; a
        // successful one plays the booster sound, selects the item and refreshes the page.
        if (button.name.Equals("buy_item"))
        {
            bool b = button.transform.parent.GetComponent<NGUIItem>().buy();

            if (!b)
            {
                cash.open();
                toggleNotify(shop);
                FlurryLogger.Instance.Shop_Open("BuyItem");
            }
            else
            {
                Jalrinor.Cs.SingletonScript<AudioManager>.Instance.Buybooster();
                button.transform.parent.GetComponent<NGUIItem>().choose();
                item_page.refresh();
            }

            return true;
        }
        if (button.name.Contains("item_information"))
        {
            item_information.show(button.transform.parent.GetComponent<NGUIItem>().item);

            return true;
        }
        if (button.name.Contains("item_tips_ok"))
        {

            item_information.gameObject.SetActiveRecursively(false);

            return true;
        }
        return false;
    }



    /// <summary>
    /// Escape closes one overlay per key press, in priority order: shop, then the fast-buy dialog,
    /// then item information. It leaves the scene only when none of these is open.
    /// </summary>
    void Update()
    {
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
        {
            if (shop.active)
            {
                shop.gameObject.SetActiveRecursively(false);
                return;
            }
            if (fastbuy.gameObject.active)
            {
                fastbuy.close();
                return;
            }
            if (item_information.gameObject.active)
            {
                item_information.gameObject.SetActiveRecursively(false);
                return;
            }
            back();
        }
    }
}

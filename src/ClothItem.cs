/*
 * One cloth slot for the current character. It binds its children by exact name once, takes its
 * number from the last character of its name, and reloads its Clothes record whenever the
 * environment reports a character change. Environment events keep the board highlight ("1" chosen,
 * "2" not) and the owned state in sync, and OnDestroy removes all three handlers.
 */
using System;
using Privedex.Constant;
using Privedex.Info;
using UnityEngine;

public class ClothItem : MonoBehaviour
{

    public int num;


    private MyEnvironment environment;

    UILabel cost;

    UILabel id;

    UnityEngine.GameObject display;

    UnityEngine.GameObject buy;

    UnityEngine.GameObject have;

    UISprite board;

    UISprite icon;

    public Clothes cloth;

    bool havefind = false;

    /// <summary>
    /// show and Awake share havefind, so the children are searched only once, whichever of them
    /// runs first.
    /// </summary>
    public void show()
    {
        if (!havefind)
        {
            havefind = true;
            find(transform);
        }
        if (id)
        {
            id.gameObject.active = true;

        }
        if (display)
        {

            display.active = true;
        }

        // Sprite "1" marks the cloth equal to environment.Cloth, and "2" marks every other cloth.
        if (board && num == MyEnvironment.GetInstance().Cloth)
        {
            board.spriteName = "1";
        }
        else board.spriteName = "2";
        if (icon != null)
        {
            // The icon name combines character and cloth number, for example cloth_2_3.
            icon.spriteName = "cloth_" + MyEnvironment.GetInstance().Character + "_" + num;
            icon.gameObject.active = true;
        }

        if (board)
        {
            board.gameObject.SetActiveRecursively(true);
        }
        // The buy button appears only for an unowned record; otherwise the have marker is shown.
        if (buy && cloth != null && cloth.have == 0)
        {
            buy.SetActiveRecursively(true);

        }
        else have.active = true;
    }

    public void choose()
    {
        if (board != null)
            board.spriteName = "1";
    }

    private void find(UnityEngine.Transform t)
    {
        // Children are visited before the node itself, so the whole subtree is covered.
        for (int i = 0; i < t.GetChildCount(); i++)
        {
            find(t.GetChild(i));
        }
        if (t.name.Equals("id"))
        {
            id = t.GetComponent<UILabel>();
        }
        if (t.name.Equals("icon"))
        {
            icon = t.GetComponent<UISprite>();
        }
        if (t.name.Equals("cost"))
        {
            cost = t.GetComponent<UILabel>();
        }
        if (t.name.Equals("board"))
        {
            board = t.GetComponent<UISprite>();
        }
        if (t.name.Equals("display"))
        {
            display = t.gameObject;
        }

        if (t.name.Equals("buy_cloth")) buy = t.gameObject;
        if (t.name.Equals("have")) have = t.gameObject;
    }

    public bool buyCloth()
    {
        // On success the record is marked owned and the buy button hidden; the have marker is not
        // turned on here.
        bool result = environment.buyCloth(ref cloth);
        if (result)
        {
            cloth.have = 1;
            buy.SetActiveRecursively(false);
        }
        return result;
    }

    void Awake()
    {
        if (!havefind)
        {
            havefind = true;
            find(transform);
        }
        // "cloth_4" gives 4.
        num = int.Parse(name.Substring(name.Length - 1));
        environment = MyEnvironment.GetInstance();
        environment.onCharacterChange += refresh;
        // Loads the record immediately instead of waiting for the first onCharacterChange.
        refresh(environment.getCharactor(environment.Character));
        environment.onClothChange += choose;
        environment.onBuy += refresh2;

    }

    /// <summary>
    /// The record is looked up by environment.Character and this slot's num, not by the argument,
    /// and the labels show its coin price and name.
    /// </summary>
    private void refresh(Character c)
    {
        cloth = environment.getCloth(environment.Character, num);
        cost.text = string.Empty + cloth.item_coin;
        id.text = cloth.item_name;
    }

    private void refresh2()
    {
        if (buy && buy.active && cloth != null && cloth.have == 1)
        {
            buy.SetActiveRecursively(false);
            have.active = true;
        }
    }

    /// <summary>
    /// Compares by key, so only the slot holding the newly chosen cloth gets board "1".
    /// </summary>
    private void choose(Clothes c)
    {
        if (c.key == cloth.key) board.spriteName = "1";
        else board.spriteName = "2";
    }

    private void OnDestroy()
    {
        if (environment == null)
            return;
        environment.onCharacterChange -= refresh;
        environment.onClothChange -= choose;
        environment.onBuy -= refresh2;
    }

}

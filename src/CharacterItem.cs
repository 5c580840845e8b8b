/*
 * One selectable character slot. Awake binds the child widgets by name, takes the slot number from
 * the last character of the object's name, loads its Character record and shows either its price
 * or the owned marker. The slot matching environment.Character registers itself as the listener's
 * current_character. A subscription to environment.onBuy lets a purchase made elsewhere flip the
 * slot to owned; OnDestroy removes it.
 */
using System;
using Privedex.Constant;
using Privedex.Info;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.UI;

public class CharacterItem : MonoBehaviour
{
    public UnityEngine.GameObject character;

    public int num;

    public UnityEngine.GameObject unchoosed;

    public UnityEngine.GameObject choosed;

    public UnityEngine.GameObject buy;

    public UnityEngine.GameObject diamond;

    public UnityEngine.GameObject cash;

    public UnityEngine.GameObject have;

    public UnityEngine.GameObject display;

    public UILabel id;

    public UILabel cost;

    public Character a;


    private MyEnvironment environment;

    private bool havefind = false;

    /// <summary>
    /// Choose and Unchoose do nothing for a slot without a character model, and such a slot also
    /// skips the rest of Awake.
    /// </summary>
    public void Choose()
    {
        if (!character) return;
        character.SetActiveRecursively(true);
        choosed.SetActiveRecursively(true);
        unchoosed.SetActiveRecursively(false);
    }

    public void Unchoose()
    {
        if (!character) return;
        character.SetActiveRecursively(false);
        choosed.SetActiveRecursively(false);
        unchoosed.SetActiveRecursively(true);
    }


    void Awake()
    {
        if (!character) return;
        environment = MyEnvironment.GetInstance();
        environment.onBuy += refresh;
        // Only the final character is parsed, so "char_3" gives 3.
        num = int.Parse(name.Substring(name.Length - 1));

        for (int i = 0; i < transform.GetChildCount(); i++)
        {
            UnityEngine.Transform c = transform.GetChild(i);
            if (c.name.Contains("diamond"))
                diamond = c.gameObject;
            if (c.name.Contains("cash"))
                cash = c.gameObject;
            // Any child whose name contains "buy" is taken as the buy button, and the label
            // beneath it as the price.
            if (c.name.Contains("buy"))
            {
                buy = c.gameObject;
                cost = c.GetComponentInChildren<UILabel>();
            }
            if (c.name.Equals("choosed"))
            {

                choosed = c.gameObject;
            }
            if (c.name.Equals("unchoosed"))
            {

                unchoosed = c.gameObject;
            }
            if (c.name.Contains("id"))
            {
                id = c.GetComponent<UILabel>();
            }
            if (c.name.Contains("icon"))
            {
                display = c.gameObject;
            }
            if (c.name.Contains("have"))
            {
                have = c.gameObject;
            }
        }

        // Slots that aren't the stored character hide their model. The selected slot looks up the
        // UI_Character object, so that object must exist when this Awake runs.
        if (num != environment.Character)
        {
            character.SetActiveRecursively(false);
            choosed.SetActiveRecursively(false);
        }
        else
        {
            choosed.SetActiveRecursively(true);
            unchoosed.SetActiveRecursively(false);
            CharacterButtonListenner ui = GameObject.Find("UI_Character").GetComponent<CharacterButtonListenner>();
            ui.current_character = this;
        }


        a = environment.getCharactor(num);
        if (a != null)
        {
            id.text = a.name;
            // The coin price is shown when it is non-zero, otherwise the diamond price: char_coin
            // 0 and char_diamond 30 shows "30".
            if (a.char_coin != 0)
            {
                cost.text = string.Empty + a.char_coin;
            }
            else cost.text = string.Empty + a.char_diamond;
        }
        // A missing record is treated like an owned one, with purchase widgets hidden. Unowned
        // slots hide the have marker and keep only the currency icon that matches the shown price.
        if (a == null || a.have == 1)
        {
            buy.SetActiveRecursively(false);
            cash.active = false;
            diamond.active = false;
        }
        else
        {
            have.active = false;
            if (a.char_coin == 0)
            {
                cash.active = false;
            }
            else diamond.active = false;
        }
        havefind = true;
    }

    /// <summary>
    /// Acts only after Awake finished, and only when the buy button is still visible and the record
    /// now reads owned.
    /// </summary>
    private void refresh()
    {
        if (!havefind) return;
        if (buy && buy.active && a != null && a.have == 1)
        {
            buy.SetActiveRecursively(false);
            cash.active = false;
            diamond.active = false;
            have.active = true;
        }
    }

    void OnDestroy()
    {
        if (environment != null)
            environment.onBuy -= refresh;
    }

    public bool buyCharacter()
    {


        // The record is passed by ref. On success it is also marked owned here, and the purchase
        // widgets are hidden without turning on the have marker.
        bool result = environment.buyCharacter(ref a);
        if (result)
        {
            a.have = 1;
            buy.SetActiveRecursively(false);
            diamond.active = false;
            cash.active = false;
        }
        return result;
    }

    public void show()
    {
        if (!havefind) return;
        if (id)
        {
            id.active = true;
        }
        if (display)
        {
            display.active = true;
        }
        // Shows the chosen marker for the environment's current character and the unchosen marker
        // otherwise, then the price or the owned marker.
        if (choosed && num == MyEnvironment.GetInstance().Character)
        {
            choosed.SetActiveRecursively(true);
        }
        else if (unchoosed)
        {
            unchoosed.SetActiveRecursively(true);
        }
        if (buy && a != null && a.have == 0)
        {
            buy.SetActiveRecursively(true);
            if (a.char_coin != 0)
            {
                cash.active = true;
            }
            else diamond.active = true;
        }


        if (a != null && a.have == 1 && have)
        {
            have.active = true;
        }

    }
}

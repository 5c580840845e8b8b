/*
 * Confirmation dialog for unlocking a level: show stores the level item, fills in the cost and
 * text such as "Unlock 2 - 5", and opens. buy asks the environment to buy the level, refreshes the
 * item on success and returns the result.
 */
using UnityEngine;
using Privedex.Constant;
using Privedex.Info;
using Jalrinor.Cs;

public class NGUIBuySceneDialog : MonoBehaviour {

    public UILabel cost;
    public UILabel unlock;

    private MyEnvironment environment = MyEnvironment.GetInstance();

    private NGUILvItem l;

    public void show(NGUILvItem l)
    {
        this.l = l;
        cost.text = l.l.cost + string.Empty;
        unlock.text = "Unlock " + l.scene + " - " + l.lv;
        gameObject.SetActiveRecursively(true);
    }

    public bool buy()
    {
        bool b = environment.buyLevel(l.l);
        if (b)
        {
            l.refresh();
        }
        return b;
    }
}

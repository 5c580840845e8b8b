/*
 * One coin pack in the shop: Start finds its number and cost labels, loads the Coin record for its
 * number, and displays its diamond price and coin amount. buy returns the environment's buyCoin
 * result, and a false result makes the level list open the diamond shop.
 */
using UnityEngine;
using Privedex.Constant;
using Privedex.Info;
using Jalrinor.Cs;

public class NGUICoinItem : MonoBehaviour {

    public int num;
    private UILabel text_num;
    private UILabel text_cost;
    private MyEnvironment environment;
    private Coin t;
    void find(Transform t)
    {
        for (int i = 0; i < t.GetChildCount(); i++)
        {
            find(t.GetChild(i));
        }
        if (t.name.Contains("num"))
        {
            text_num = t.GetComponent<UILabel>();
        }
        if (t.name.Contains("cost"))
        {
            text_cost = t.GetComponent<UILabel>();
        }
    }

    void Start () {
        find(transform);
        environment = MyEnvironment.GetInstance();
        // With no inspector number, the last character of the name is used, so only packs 1 to 9
        // can be numbered this way.
        if (num == 0){ num = int.Parse(name.Substring(name.Length - 1)); }//获取编号
        t = environment.getCoin(num);//根据编号得到那种money的钱
        text_cost.text = string.Empty + t.cost_diamond;
        // Amounts up to 10000 print in full; larger ones print in thousands with integer division,
        // so 25000 reads "x25 k" and 12500 reads "x12 k".
        if (t.coin <= 10000)//变成K增加可读性，不然又是那么多0容易看不清
        {
            text_num.text = "x" + t.coin;
        }
        else
        {
            text_num.text = "x" + t.coin / 1000 + " k";
        }
	}

    public bool buy()
    {
        return environment.buyCoin(t);
    }
}

/*
 * One diamond pack in the shop: Start finds its number and cost labels, loads the Buck record for
 * its number, and shows its cost and diamond count. buy hands the pack number to
 * testAndroid.purchase and returns nothing.
 */
using UnityEngine;
using Privedex.Constant;
using Privedex.Info;
using Jalrinor.Cs;

public class NGUIDiamondItem : MonoBehaviour {

    public int num;
    private MyEnvironment environment;
    private Buck t;
    private UILabel text_num;
    private UILabel text_cost;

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

    void Start()
    {
        find(transform);
        environment = MyEnvironment.GetInstance();
        find(transform);
        // Falls back to the last character of the name, so only numbers 1 to 9 can come from the
        // name.
        if (num == 0){ num = int.Parse(name.Substring(name.Length - 1)); }//获取编号
        t = environment.getBuck(num);//根据编号得到钻石的价钱和需要的人民币
        text_cost.text = string.Empty + t.cost;
        text_num.text = "x" + t.diamond;
    }

    //购买钻石时的响应
    public void buy()
    {
       
        testAndroid.purchase(num);
        
    }
}

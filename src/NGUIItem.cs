/*
 * One entry in an item list. Awake finds its board sprite and labels by name, takes its number
 * from the inspector or the last character of the name, marks itself selected when that number
 * equals the environment's chosen Item, and fills the labels from the item record. choose makes
 * this entry the environment's chosen item and tells the ItemList, which unmarks the previous
 * entry. buy asks the environment to buy the item and refreshes the count.
 */
using UnityEngine;
using Privedex.Constant;
using Privedex.Info;

public class NGUIItem : MonoBehaviour {

    public UISprite s;
    public UILabel cost;
    public UILabel count;
    public UILabel u_name;

    public Item item;

    private MyEnvironment environment;

    public int num;

    public int cc;

    public ItemList list;

    private void find(Transform t)
    {
        for (int i = 0; i < t.GetChildCount(); i++)
        {
            find(t.GetChild(i));
        }
        if (t.name.Equals("board"))
        {
            s = t.GetComponent<UISprite>();
        }
        if (t.name.Equals("item_cost"))
        {
            cost = t.GetComponent<UILabel>();
        }
        if (t.name.Equals("shuliang"))
        {
            count = t.GetComponent<UILabel>();
        }
        if (t.name.Equals("item_name"))
        {
            u_name = t.GetComponent<UILabel>();
        }
    }

    private void Awake()
    {
        environment = MyEnvironment.GetInstance();
        find(transform);
        if (num == 0) { num = int.Parse(name.Substring(name.Length - 1)); }//获取编号
        // Sprite "3" marks the selected entry and "4" the others; list must be assigned, because
        // the selected entry registers itself there.
        if (num == environment.Item)
        {
            list.choose(this);
            if (s) 
            { 
                s.spriteName = "3"; 
            }
        }
        else
        {
            if (s) 
            { 
                s.spriteName = "4"; 
            }
        }
        item = environment.getItem(num);//环境变量获得指定道具
        // When the environment returns no item, the labels keep their scene text.
        if (item != null)
        {
            u_name.text = item.item_name;
            count.text = string.Empty + item.count;
            cost.text = string.Empty + item.item_coin;
        }
    }

    public void choose()
    {
        // Choosing the item that is already selected changes nothing.
        if (num == environment.Item)
        {
            return;
        }
        environment.Item = num;
        list.choose(this);
        if (s) { s.spriteName = "3"; }
    }

    public void unchoose()
    {
        if (s) { s.spriteName = "4"; }
    }

    public bool buy()
    {
        if (environment.buyItem(num))
        {
            // Only a successful purchase updates the count label.
            count.text = string.Empty + item.count;
            return true;
        }
        return false;
    }
}

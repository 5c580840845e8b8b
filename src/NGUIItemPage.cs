/*
 * Shows the chosen item's icon, for example "item_02" for Item 2, while its count is above zero,
 * and the "jiahao01" sprite when none are left.
 */
using UnityEngine;
using Privedex.Constant;

public class NGUIItemPage : MonoBehaviour {

    public UISprite icon;
    public UILabel num;
    private MyEnvironment environment;

    public NGUIToggle t;

	void Start () {
        environment = MyEnvironment.GetInstance();
        refresh();
	}
    public void refresh()
    {
        if (environment.getItem(environment.Item).count > 0)
        {
            icon.spriteName = "item_0" + environment.Item;
        }
        else
        {
            icon.spriteName = "jiahao01";
        }
    }
	
}

/*
 * Fills the info panel from an Item (tips, name and icon sprite), then activates the panel and all
 * its children at once.
 */
using UnityEngine;
using Privedex.Info;
using Privedex.Constant;

public class ItemInformation : MonoBehaviour {

    public UILabel information;
    public UILabel name;
    public UISprite icon;

    public void show(Item item)
    {
        this.information.text = item.tips;
        this.name.text = item.item_name;
        this.icon.spriteName = item.icon;
        this.gameObject.SetActiveRecursively(true);
    }
}

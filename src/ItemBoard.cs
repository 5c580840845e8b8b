/*
 * Holds a sprite and a count label for one item board.
 */
using UnityEngine;
using Privedex.Info;

public class ItemBoard : MonoBehaviour {

    public UISprite s;
    public UILabel count;

    private void change(NGUIItem item)
    {

    }
}

/*
 * Tracks the one selected NGUIItem: choosing a different entry calls unchoose on the previous one
 * before storing the new one, and choosing the same entry does nothing.
 */
using UnityEngine;
using Privedex.Info;
using Privedex.Constant;

public class ItemList : MonoBehaviour {
    private NGUIItem current;

    public void choose(NGUIItem c)
    {
        if (current == c)
        {
            return;
        }
        if (current)
        {
            current.unchoose();
        }
        current = c;
    }
}

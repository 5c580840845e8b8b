/*
 * Hands out row numbers 1, 2, 3 and so on, one per Num call.
 */
using UnityEngine;
using Privedex.Constant;

public class NGUIAchievementList : MonoBehaviour {
    private int num;
    public int Num()
    {
        return (++num);
    }
}

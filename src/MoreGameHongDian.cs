/*
 * Decides at Awake whether this marker stays: it is destroyed when the environment's yindao flag
 * is set or when the "MoreGame" file reads as non-null, and kept otherwise.
 */
using UnityEngine;
using Privedex.Constant;
using Privedex.Utils;

public class MoreGameHongDian : MonoBehaviour {

    //引导期间或已经看过时，删除小红点
    void Awake()
    {
        if (MyEnvironment.GetInstance().yindao)
        {
            Destroy(gameObject);
            return;
        }

        string text = FileUtils.getInstance().ReadFile("MoreGame");
        if (text != null)
        {
            Destroy(gameObject);
            return;
        }
    }
}

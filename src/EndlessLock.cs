/*
 * Tints the endless-mode sprite white when the device is high-level and Scene_complete(1) is 1,
 * otherwise gray.
 */
using Privedex.Constant;

public class EndlessLock : UnityEngine.MonoBehaviour
{
    void Awake()
    {
        if (SysInfoManager.SysLevelHigh && MyAchievement.GetInstance().Scene_complete(1) == 1)
            GetComponent<UISprite>().color = UnityEngine.Color.white;
        else GetComponent<UISprite>().color = UnityEngine.Color.gray;
    }
}

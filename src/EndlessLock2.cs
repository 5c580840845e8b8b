/*
 * Destroys its GameObject under the same condition EndlessLock uses to light up.
 */
using Privedex.Constant;
using UnityEngine;

public class EndlessLock2 : MonoBehaviour 
{
    void Awake()
    {
        if (SysInfoManager.SysLevelHigh && MyAchievement.GetInstance().Scene_complete(1) == 1)
            Destroy(gameObject);
    }
}

/*
 * Registers SetScene with the environment's onHandleAction event in Start and removes an equal
 * delegate in OnDestroy, so the destroyed object is no longer called.
 */
using UnityEngine;
using Privedex.Constant;
using Jalrinor.Storage;
using Jalrinor.Scenes;
using Jalrinor.Cs;
using Privedex.Info;

public class LvList : MonoBehaviour {
    
	void Start () {
        MyEnvironment.GetInstance().onHandleAction += new MyEnvironment.OnHandleAction(SetScene);
	}
    void OnDestroy()
    {
        MyEnvironment.GetInstance().onHandleAction -= new MyEnvironment.OnHandleAction(SetScene);
    }

    private void SetScene(int scene)
    {
    }
}

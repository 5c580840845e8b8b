/*
 * Runs a loading screen. On start it frees unused assets, shows a random tip and begins an
 * asynchronous scene load, while Update flashes eight sprites in turn. With no stored "Loading"
 * parameters it waits five seconds and loads "Main". Otherwise it loads the scene named by the
 * "Scene" entry and passes any "Data" entry on as that scene's parameters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Scenes;
using Privedex.Constant;

public class Loading : MonoBehaviour {

	private SceneManager sceneManager;
	private MyEnvironment environment;
	public UISprite[] loads;
	public UILabel text;
	private AsyncOperation async;
	private Privedex.Info.Tips tip;
	private float t;
	private bool jia;
	void Start () {
		environment = MyEnvironment.GetInstance ();
		sceneManager = SceneManager.GetInstance ();
		Resources.UnloadUnusedAssets();
		string s;
		// Random.Range with int arguments excludes the upper bound, so num runs from 1 to 9 and
		// only tips Tip_1 to Tip_9 are shown.
		int num = Random.Range(1,10);
		tip = environment.getTips(num);
		text.text = tip.text;
		//跳转场景进入的
		if( sceneManager.GetSceneParams ("Loading") == null ){
			s = "Main";
			jia = true;
			testAndroid.getServerTime();
			StartCoroutine(WaitAndLoad(5f, s));
		}else{
			Hashtable t = (Hashtable)sceneManager.GetSceneParams("Loading");
			s = (string)t["Scene"];
			if( t.ContainsKey("Data") ){
				// The data is stored under the target scene's name before the load starts, so the
				// next scene can read it when it opens.
				sceneManager.SetSceneParams ( s, t["Data"] );
			}
			StartCoroutine (loadScene(s));
		}
	}
	
	IEnumerator WaitAndLoad( float waitTime, string s ) {
			yield return new WaitForSeconds(waitTime);
			StartCoroutine (loadScene(s));
		
	}

	IEnumerator loadScene(string s) {
		async = Application.LoadLevelAsync (s);
		yield return async;
	}

	// Update is called once per frame
	void Update () {

		t+=Time.deltaTime;
		// The index advances every 0.2 and wraps at 8. For example, t = 1.7 gives floor(8.5) = 8,
		// and 8 % 8 = 0, so one full cycle takes 1.6. loads must hold at least eight sprites.
		int num = (Mathf.FloorToInt (t / .2f))%8;
		for(int i = 0; i < 8; i++){
			if( num == i ){
				loads[i].alpha = 1;
			}else{
				loads[i].alpha = 0;
			}
		}
	}
}

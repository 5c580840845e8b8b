/*
 * When the scene wakes, sets the shared environment's Scene from the "scene_num" entry stored for
 * the current level name, or to 1 if nothing was stored. Assigning Scene also resets the level to
 * 1 and saves the scene number.
 */
using System.Collections;
using Jalrinor.Cs.Logger;
using UnityEngine;
using Jalrinor.Scenes;
using Privedex.Constant;
using Jalrinor.Common;
using Dev;

public class GameListManager : MonoBehaviour {

	private MyEnvironment environment;
	public SceneManager scenemanager;
	void Awake(){
		environment = MyEnvironment.GetInstance ();
		scenemanager = SceneManager.GetInstance ();
		print ("dddd");
		if( scenemanager.GetSceneParams (Application.loadedLevelName) != null ){
			print ("dddd");
			Hashtable t = (Hashtable)scenemanager.GetSceneParams(Application.loadedLevelName);
			// The stored value must be a boxed int, or the cast throws.
			environment.Scene = (int)t["scene_num"];
		}else{
			environment.Scene = 1;
		}
	}
}

/*
 * Sets up one scene's level list: Awake reads the scene number from the name's last character,
 * then hides the lock when the scene is owned or shows its star requirement.
 */
using UnityEngine;
using Jalrinor.UI;
using Jalrinor.Scenes;
using Privedex.Constant;

public class NGUILvlist : MonoBehaviour {
	
	public int scene;
	public GameObject locked;
	public UILabel num;

	MyEnvironment environment;
	Privedex.Info.Scene s;
	
	void Awake(){
		scene=int.Parse(name.Substring(name.Length-1));
		environment=MyEnvironment.GetInstance();
		
		s=environment.getScene(scene);
		
		if(s.have==1){
			locked.SetActiveRecursively(false);
		}else{
			num.text="Need "+s.star;
			
		}
	}

}

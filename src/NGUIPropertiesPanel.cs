/*
 * Shows the selected character's speed, jump and life as rows of up to five star objects. show
 * draws them at Start and again on each onCharacterChange, and OnDestroy removes that handler.
 */
using UnityEngine;
using Jalrinor.UI;
using Jalrinor.Scenes;
using Privedex.Constant;

public class NGUIPropertiesPanel : MonoBehaviour
{
	private GameObject[] jump_star;
	private GameObject[] speed_star;
	private GameObject[] life_star;
	
	private MyEnvironment environment;

	void Start()
	{
		jump_star=new GameObject[5];
		speed_star=new GameObject[5];
		life_star=new GameObject[5];
		
		find(transform);
		
		environment=MyEnvironment.GetInstance();
		
		show(environment.getCharactor(environment.Character));
		
		environment.onCharacterChange+=show;
	}
	
	void find(Transform t){
		int n;
		// Star nodes end in their 1-based slot digit, e.g. "jump_3" fills jump_star[2].
		if(t.name.Contains("heart_")){
			n=int.Parse(t.name.Substring(t.name.Length-1));
			
			life_star[n-1]=t.gameObject;
		}
		
		if(t.name.Contains("jump_")){
			n=int.Parse(t.name.Substring(t.name.Length-1));
			
			jump_star[n-1]=t.gameObject;
		}
		
		if(t.name.Contains("speed_")){
			n=int.Parse(t.name.Substring(t.name.Length-1));
			
			speed_star[n-1]=t.gameObject;
		}
		
		for(int i=0;i<t.GetChildCount();i++){
			find(t.GetChild(i));
		}
	}
	
	private void show(Privedex.Info.Character c){
		// Each half unit above the base adds a star: speed 3.0 gives 1 and 4.0 gives 3; jump 1.5
		// gives 1 and 2.5 gives 3. Each count, like c.life, must stay within 0 to 5.
		int speed=Mathf.FloorToInt((c.speed-3.0f)/0.5f)+1;
		int jump=Mathf.FloorToInt((c.jump-1.5f)/0.5f)+1;

		for(int i=0;i<speed;i++){
			speed_star[i].active=true;
		}
		for(int i=speed;i<5;i++){
			speed_star[i].active=false;
		}
		
		for(int i=0;i<jump;i++){
			jump_star[i].active=true;
		}
		for(int i=jump;i<5;i++){
			jump_star[i].active=false;
		}

		for(int i=0;i<c.life;i++){
			life_star[i].active=true;
		}
		for(int i=c.life;i<5;i++){
			life_star[i].active=false;
		}
	}
	
	void OnDestroy(){
		environment.onCharacterChange-=show;
	}

	// Update is called once per frame
	void Update () {
	
	}
}

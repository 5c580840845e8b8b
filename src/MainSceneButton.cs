/*
 * Runs the main menu. Awake gives the shop's cash page tab its highlight label color and hides the
 * dialog, and Update quits the app on Escape. ButtonClick matches exact button names: while the
 * shop is open only its page tabs and Close respond. Otherwise the buttons open the shop, load
 * GameList, or start the Loading scene with EndLess as the target.
 */
using UnityEngine;
using System.Collections;

public class MainSceneButton : ButtonListenner {

	public GameObject Shop_Dialog;
	public GameObject Settings_Dialog;
	public GameObject Shop_Dialog_Call_Page;
	Jalrinor.Scenes.SceneManager scenemanager;

	public override void Awake(){
		scenemanager = Jalrinor.Scenes.SceneManager.GetInstance();
		Shop_Dialog = GameObject.Find("Shop_Dialog");
		Shop_Dialog_Call_Page = GameObject.Find("Shop_Pages_Call_Page_Cash_Button");
		if(Shop_Dialog != null){
			Color temp_color=new Color ();
			temp_color.a=1.0f;
			temp_color.r=1.0f/255.0f;
			temp_color.g=209.0f/255.0f;
			temp_color.b=252.0f/255.0f;
			// The cash tab starts as the selected page, so its label gets the same RGB (1, 209,
			// 252) highlight that a tab switch applies later.
			Shop_Dialog_Call_Page.GetComponentInChildren<UILabel>().gradientTop=temp_color;
			Shop_Dialog_Call_Page.GetComponentInChildren<UILabel>().gradientBottom=temp_color;
			Shop_Dialog.SetActiveRecursively(false);
		}
		base.Awake();
	}
	
	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
	}
	
	public override void ButtonClick(GameObject button)
	{
		Debug.Log ("GameObject "+button.name);
		if(Shop_Dialog.active){
			// Highlights the clicked tab and resets the previous one to off and white, then
			// remembers the clicked one. The inequality check keeps a re-clicked tab lit.
			if(button.name.Contains("Call_Page")&&Shop_Dialog_Call_Page!=button){
				button.GetComponent<UISprite>().spriteName="shop_page_item_on";
				Color temp_color=new Color ();
				temp_color.a=1.0f;
				temp_color.r=1.0f/255.0f;
				temp_color.g=209.0f/255.0f;
				temp_color.b=252.0f/255.0f;
				button.GetComponentInChildren<UILabel>().gradientTop=temp_color;
				button.GetComponentInChildren<UILabel>().gradientBottom=temp_color;
				Shop_Dialog_Call_Page.GetComponent<UISprite>().spriteName="shop_page_item_off";
				temp_color=new Color ();
				temp_color.a=1.0f;
				temp_color.r=1.0f;
				temp_color.g=1.0f;
				temp_color.b=1.0f;
				Shop_Dialog_Call_Page.GetComponentInChildren<UILabel>().gradientTop=temp_color;
				Shop_Dialog_Call_Page.GetComponentInChildren<UILabel>().gradientBottom=temp_color;
				Shop_Dialog_Call_Page=button;
			}
			if(button.name.Contains("Close")){
				Shop_Dialog.SetActiveRecursively(false);
			}
		}else{
			if(button.name.Equals("Shop_Button")){
				Shop_Dialog.SetActiveRecursively(true);
			}else if(button.name.Equals("Game_Button")){
				Application.LoadLevel("GameList");
			}else if(button.name.Equals("Game2_Button")){
				Hashtable ht=new Hashtable();
				// Only a Scene key is passed, so unlike a level button no Data path goes to
				// Loading.
				ht.Add("Scene","EndLess");
				scenemanager.SetSceneParams("Loading",ht);
				Application.LoadLevel("Loading");
			}else if(button.name.Equals("Resume_Button")){
			}else if(button.name.Equals("Quit_Button")){
			}
		}
	}
}

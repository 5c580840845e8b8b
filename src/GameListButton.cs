/*
 * Runs the level-select screen. Awake takes the scene group prefix from the SceneManager params
 * stored under the current level name, or uses "1/" when there are none, and hides the shop
 * dialog. Escape returns to SceneList. ButtonClick routes by button name: while the shop is open
 * only page tabs and Close respond. Otherwise the shop opens, a level button sends a data path to
 * Loading, a Scene button changes the group, or Back leaves.
 */
using UnityEngine;
using System.Collections;

//----------------- GAMELIST BUTTON ------------------//
public class GameListButton : ButtonListenner {

	Jalrinor.Scenes.SceneManager scenemanager;
	public UISprite used;
	private string scene;
	private int num;
	public GameObject Shop_Dialog;
	public GameObject Shop_Dialog_Call_Page;

	public override void Awake(){
		scenemanager = Jalrinor.Scenes.SceneManager.GetInstance();
		if(scenemanager.GetSceneParams(Application.loadedLevelName)!=null){
			scene=(string)scenemanager.GetSceneParams(Application.loadedLevelName);
		}else{
			scene="1/";
		}
		Shop_Dialog = GameObject.Find("Shop_Dialog");
		Shop_Dialog_Call_Page = GameObject.Find("Shop_Pages_Call_Page_Cash_Button");
		if(Shop_Dialog != null){
			Shop_Dialog.SetActiveRecursively(false);
		}
		base.Awake();
	}

	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("SceneList");
		}
	}

	public override void ButtonClick(GameObject button)
	{
		Debug.Log ("GameObject "+button.name);
		if(Shop_Dialog.active){
			// The inequality check stops a re-clicked tab from being reset to off right after it
			// is highlighted.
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
			}else if(button.name.Contains("lv")){
				Hashtable ht=new Hashtable();
				ht.Add("Scene","Character");
				// Takes the first four characters of the name: with scene "2/" and a name starting
				// "lv03", Data is "Scenes/2/lv03". A name shorter than four characters makes
				// Substring throw.
				ht.Add("Data","Scenes/"+scene+button.name.Substring(0,4));
				scenemanager.SetSceneParams("Loading",ht);
				Application.LoadLevel("Loading");
			}else if(button.name.Contains("Scene")){
				if(used.gameObject==button){
					return;
				}
				used.spriteName="scene_group_item_off";
				used=button.GetComponent<UISprite>();
				used.spriteName="scene_group_item_on";
				// Keeps only the first character, so a name starting "3" gives "3/".
				scene=button.name.ToCharArray()[0]+"/";
			}else if(button.name.Contains("Back")){
				Application.LoadLevel("SceneList");
			}
		}
	}
}

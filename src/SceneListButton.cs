/*
 * Runs the scene-group list. Awake frees unused assets and hides the shop dialog, and Update
 * returns to Main on Escape. ButtonClick handles shop clicks first and returns. Any other click on
 * a button whose name contains "scene" loads the Loading scene with GameList as the target and the
 * group prefix as Data. Back returns to Main.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.Scenes;

//----------------- SCENELIST BUTTON ------------------//
public class SceneListButton : ButtonListenner {

	Jalrinor.Scenes.SceneManager scenemanager;
	public UISprite used;
	private string scene;
	private int num;
	public GameObject Shop_Dialog;
	public GameObject Shop_Dialog_Call_Page;

	public override void Awake(){
		Resources.UnloadUnusedAssets();
		scenemanager = Jalrinor.Scenes.SceneManager.GetInstance();
		Shop_Dialog = GameObject.Find("Shop_Dialog");
		Shop_Dialog_Call_Page = GameObject.Find("Shop_Pages_Call_Page_Cash_Button");
		if(Shop_Dialog != null){
			Shop_Dialog.SetActiveRecursively(false);
		}
		base.Awake();
	}
	
	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("Main");
		}
	}
	
	public override void ButtonClick(GameObject button)
	{
		if(Shop_Dialog.active){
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
			// While the shop is open every click ends here, so scene buttons behind the dialog do
			// nothing.
			return;
		}else{
			if(button.name.Equals("Shop_Button")){
				Shop_Dialog.SetActiveRecursively(true);
				return;
			}
		}

		Debug.Log ("GameObject "+button.name);
		char[] name_chars=button.name.ToCharArray();
		// The match is case-sensitive, so a name with "Scene" but not "scene" falls through to the
		// Back check.
		if(button.name.Contains("scene")){
			int digit_index=0;
			// This finds the first digit in the name. If there is none, digit_index stays 0 and the first
			// character is used.
			for(int i=0;i<name_chars.Length;i++){
				if(name_chars[i]<='9'&&name_chars[i]>='0'){
					digit_index=i;
					break;
				}
			}
			Hashtable ht = new Hashtable ();
			ht.Add ("Scene", "GameList");
			// Only one digit is kept: "scene4" gives "4/", and "scene12" gives "1/".
			ht.Add ("Data", name_chars[digit_index]+"/");
			scenemanager.SetSceneParams ("Loading", ht);
			Application.LoadLevel ("Loading");
		}else if(button.name.Contains("Back")){
			Application.LoadLevel("Main");
		}

	}
}

/*
 * Drives the character-select screen. Awake instantiates two preview characters with matching load
 * paths, reads the level to play from the scene manager's parameters for this scene, hides the
 * shop dialog, and only then calls the base Awake to hook up the buttons. ButtonClick handles the
 * open shop first and returns; otherwise it starts the level, goes back, or cycles the preview.
 * Start hands the chosen character path and the level to the Loading scene through its parameters.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.Scenes;

public class CharactorButton : ButtonListenner {

    private SceneManager scenemanager;
	public UISprite used;

	Hashtable data;
	private int num;

	public GameObject Shop_Dialog;
	public GameObject Shop_Dialog_Call_Page;

	private string scene;

    private int character_num;

	public GameObject[] characters;
	public string[] characters_path;

	int choosed_num=0;
	public override void Awake()
	{
        choosed_num = 0;

        // characters and characters_path are parallel arrays indexed by choosed_num, so both must
        // have length character_num and list characters in the same order.
        character_num = 2;
        characters = new GameObject[character_num];
        characters_path = new string[character_num];
        characters[0] = InitResources("CharacterShow/woman01");
        characters[1] = InitResources("CharacterShow/man01");
        characters_path[0] = "Character/woman01";
        characters_path[1] = "Character/man01";

        // Only index 0 stays visible, matching the starting choosed_num of 0.
        characters[1].SetActiveRecursively(false);



        scenemanager = SceneManager.GetInstance();
        if (scenemanager.GetSceneParams(Application.loadedLevelName) != null)
        {
            scene = (string)scenemanager.GetSceneParams(Application.loadedLevelName);
        }
        else
        {
            scene = "Scenes/1/lv_1";
        }


        data = new Hashtable();
        data.Add("scene", scene);



        Shop_Dialog = GameObject.Find("Shop_Dialog");
        Shop_Dialog_Call_Page = GameObject.Find("Shop_Pages_Call_Page_Cash_Button");
        if (Shop_Dialog != null)
        {
            Shop_Dialog.SetActiveRecursively(false);
        }


        // Runs last, so the shop dialog and data are set up before any click can be routed here.
        base.Awake();
	}

    public GameObject InitResources(string path)
    {
        return (GameObject)Instantiate(Resources.Load(path, typeof(GameObject)));
    }

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("GameList");
		}
	}


	public override void ButtonClick(GameObject button)
    {
        Debug.Log("GameObject " + button.name);
		// While the shop is open, only its page tabs and Close are handled; the early return
		// ignores every other click.
		if (Shop_Dialog.active){
			// Clicking a tab other than the current one gives it the "on" sprite and the highlight
			// colour, resets the previously current tab to "off" and white, then makes the clicked
			// tab current.
			if (button.name.Contains("Call_Page")&&Shop_Dialog_Call_Page!=button){
				button.GetComponent<UISprite>().spriteName="shop_page_item_on";
				Color c = new Color();
				c.a = 1;
				c.r = 0.003921569f;
				c.g = 0.81960785f;
				c.b = 0.9882353f;
				button.GetComponentInChildren<UILabel>().gradientTop=c;
				button.GetComponentInChildren<UILabel>().gradientBottom=c;
				
				Shop_Dialog_Call_Page.GetComponent<UISprite>().spriteName="shop_page_item_off";
				Color c1 = new Color();
				c1.a = 1;
				c1.r = 1;
				c1.g = 1;
				c1.b = 1;
				Shop_Dialog_Call_Page.GetComponentInChildren<UILabel>().gradientTop=c1;
				Shop_Dialog_Call_Page.GetComponentInChildren<UILabel>().gradientBottom=c1;
				Shop_Dialog_Call_Page=button;
			}
			if (button.name.Contains("Close")){
				Shop_Dialog.SetActiveRecursively(false);
			}
			return;
		}
	    if (button.name.Equals("Shop_Button"))
	    {
            Shop_Dialog.SetActiveRecursively(true);
	        return;
	    }


	    if (button.name.Contains("Start"))
		{
            Hashtable loading_params = new Hashtable();
            loading_params.Add("Scene", "Playing");
            this.data.Add("character", characters_path[choosed_num]);
            loading_params.Add("Data", this.data);
            scenemanager.SetSceneParams("Loading", loading_params);
            Application.LoadLevel("Loading");
		}
		else if (button.name.Contains("Back"))
		{
			// Takes the single character at index 7 of the level path: "Scenes/1/lv_1" gives 1,
			// which is sent to GameList as "1/".
			int n = int.Parse(scene.Substring(7, 1));
            scenemanager.SetSceneParams("GameList", n + "/");
            Application.LoadLevel("GameList");
		}
        else if (button.name.Contains("Character"))
        {
            characters[choosed_num].SetActiveRecursively(false);
            if (button.name.Contains("Next"))
            {
                choosed_num++;
                // Wraps forward: with two characters, 1 becomes 2 % 2 = 0.
                choosed_num %= character_num;
            }
            else
            {
                choosed_num--;
                if (choosed_num < 0)
                {
                    // Wraps backward: 0 becomes -1, then -1 + 2 = 1.
                    choosed_num += character_num;
                }
            }
            characters[choosed_num].SetActiveRecursively(true);
            return;
        }
	}
	

}

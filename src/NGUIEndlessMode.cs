/*
 * Endless-mode menu screen. Awake caches the scene manager and environment and hides the rank
 * dialog. ButtonClick opens or closes that dialog, goes back to Main through the Loading scene, or
 * sets the environment's endless flag and loads Character through Loading. Escape closes the
 * dialog if it is open and otherwise leaves for Main.
 */
using UnityEngine;
using System.Collections;
using Privedex.Constant;
using Jalrinor.Scenes;
using Jalrinor.UI;
using Privedex.Info;

public class NGUIEndlessMode : UIButtonListenner {

    public GameObject Rank_Dialog;

    private SceneManager sceneManager;
    private MyEnvironment environment;

    public override void Awake()
    {
        base.Awake();
        sceneManager = SceneManager.GetInstance();
        environment = MyEnvironment.GetInstance();
        if(Rank_Dialog != null)
        {
            Rank_Dialog.SetActiveRecursively(false);
        }
    }

    public override bool ButtonClick(UIEvent button)
    {
        string name = button.name;
        if (name.Equals("Rank_Button"))
        {
            Rank_Dialog.SetActiveRecursively(true);
            return true;
        }
        else if (name.Equals("Rank_Quit"))
        {
            Rank_Dialog.SetActiveRecursively(false);
            return true;
        }
        else if (name.Equals("back_to_main"))
        {
            // The target scene goes to Loading as a "Scene" parameter, which is set before
            // LoadLevel.
            Hashtable t = new Hashtable();
            t.Add("Scene", "Main");
            sceneManager.SetSceneParams("Loading", t);
            Application.LoadLevel("Loading");
            return true;
        }
        else if (name.Equals("Play_Button"))
        {
            Hashtable t = new Hashtable();
            // The endless flag is written before the scene switch starts.
            environment.endless = true;
            t.Add("Scene", "Character");
            sceneManager.SetSceneParams("Loading", t);
            Application.LoadLevel("Loading");
            return true;
        }
        return false;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape mirrors the buttons: it closes the rank dialog first, and goes to Main only
            // when the dialog is hidden.
            if (Rank_Dialog.active)
            {
                Rank_Dialog.SetActiveRecursively(false);
                return;
            }
            else
            {
                Hashtable t = new Hashtable();
                t.Add("Scene", "Main");
                sceneManager.SetSceneParams("Loading", t);
                Application.LoadLevel("Loading");
            }
        }
    }
}

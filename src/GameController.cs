/*
 * Runs one play session of a normal level or the endless mode. Awake reads the shared environment,
 * builds the level and character resource paths and calls InitLevel. InitLevel instantiates the
 * platforms, level and player and links their platforms into one chain. Update counts play time
 * against the level's target and expires boosters; a few frames in, it also sorts the checkpoint
 * and check managers. Deaths pass through playerDie and transitionEnd into either a replay or a
 * relive. gameRestart resets the run, and Win scores stars and saves progress before next or quit
 * loads another scene through Loading.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Privedex.Constant;
using Privedex.Info;
using Jalrinor.Cs;

public class GameController : MonoBehaviour
{
    private Jalrinor.Scenes.SceneManager sceneManager;

    private enum GameState
    {
        Play,
        Pause,
        Settings
    }

    public Transform win;

    public bool low=false;

    public Reset[] resets;
    public Reset[] last_r;

    public ThirdPersonController playerController;
    public testAndroid androidController;

    public GameObject Background;
    public GameObject Level;
    public GameObject player;
    private float gameStartTime;
    private float lastStartTime;


    public UILabel time;


    public bool player_die = true;
    public float last_time = 0;

    public bool gamestart = false;

    public int life = 5;
    public int current_time = 150;

    private FileUtils fileutils = FileUtils.getInstance();

    private List<UnityEngine.Object> r;

    public GameObject star;

    float savedTimeScale;

    /// <summary>
    /// Set by the first controller to wake; later instances leave it unchanged.
    /// </summary>
    public static GameController instance;

    public AudioManager audio;

    FingerListenner fingerListener;

    private string lv_name;
    private GameObject BeforeStart;
    private string levelPath;
    private string characterPath;
    private Hashtable data;

    public Transform Start_Platform;
    public Transform End_Platform;
    public Transform Start_Position;
    public CPManager cp;

    public CheckManager check_manager;

    public bool isReplay = false;
    public ReplayController replay;
    public bool replay_switch;
    Privedex.Replay.Settings settings;

    public SmoothFollow camera;

    public bool isEndless = false;

    Level current_level;

    public EndlessManager endless_manager;

    public FollowBackground follow_background;
    
    private MyEnvironment environment;

    public PlayingButtonListenner ui;

    public Character c;

    public bool freshman=false;

    public int star_num = 0;

    public int resurrection_times;
    
    public int e_num = 0;
    
    public GameObject[] e;


    public float item_time;
    public int item_type;
    /// <summary>
    /// item_time holds the Time.time when the booster was used, with 0 meaning none used this run;
    /// item_type selects the booster and item holds its settings.
    /// </summary>
    public Item item;

    Scene scene;

    private GameObject item_o;

    public void showExpression()
    {
        if (e_num > 3)
        {
            return;
        }
        int index = UnityEngine.Random.Range(0, e.Length);
        GameObject g = Instantiate(e[index]) as GameObject;
        g.active = true;
    }

    public void getStar()
    {
        // Only the first star pickup of a run spawns the effect and sound, so star_num is at most
        // 1 before Win adds to it; gameRestart sets it back to 0.
        if (star_num == 0)
        {
            star_num++;
            InitResources("Effects/Star").GetComponent<follow>().tt = playerController.transform;
            audio.Star();
        }
    }


    public void resurrection()
    {
        
        life += 1;
        ui.setLife(life);
        ui.huo();
        player_die = false;
        
        // A missing "first_resurrection" file marks the first revive ever, so the analytics event
        // fires once; endless mode is logged as level -1.
        if (null == fileutils.ReadFile("first_resurrection"))
        {
            fileutils.WriteFile("first_resurrection", 11);
            if (isEndless)
            {
                Singleton<FlurryLogger>.Instance.Level_Revive(-1);
            }
            else
            {
                Singleton<FlurryLogger>.Instance.Level_Revive(environment.nLevel);
            }
        }
    }

    public void replayClose()
    {
        // Ends replay playback, drops the recording, then relives the player and shows the back
        // page, just as transitionEnd does when no replay runs.
        isReplay = false;
        ui.ShowReplay(false);
        replay.removeOld();
        fingerListener.repalyEnd();
        playerController.Relive();
        camera.reset();
        ui.ShowBackPage();
    }

    public void backToGame()
    {
        // With no lives left, player_die stays true.
        if (life > 0)
        {
            player_die = false;
        }
    }


    public void replaySwitchChange()
    {
        replay_switch = !replay_switch;

        // The new setting is stored in the environment; turning it off also drops the current
        // recording.
        environment.Replay = replay_switch;
        if (!replay_switch)
        {
            replay.removeOld();
        }
    }

    public void playerDie()
    {
        // Low mode never loses a life. Every sixth death, counted in lowDeaths, shows an ad before the
        // instant relive.
        if (low)
        {
            lowDeaths++;
            if (lowDeaths == 6)
            {
                lowDeaths = 0;
                testAndroid.showAds();
            }
            playerController.Relive();
            player_die = true;
            camera.reset();
            ui.lowDie();
            return;
        }
        // A booster that is still running is stopped first, so its speed and jump bonuses are gone
        // before the relive.
        if (item_time != 0f && !use_item)
        {
            itemStop();
        }
        // In freshman mode no life is lost, and the transition page is skipped in favour of
        // calling transitionEnd at once.
        if (!freshman)
        {
            life -= 1;
            ui.setLife(life);
        }
        if (!freshman)
        {
            ui.transitionPage.enabled = true;
        }
        else
        {
            transitionEnd();
        }
        player_die = true;
    }

    private bool use_item = false;



    void itemStop()
    {
        // use_item marks the booster as spent for this run; together with item_time it stops
        // Update and later callers from undoing the bonus twice.
        use_item = true;
        // Subtracts exactly what useItem added, which restores the character's base speed and
        // jump.
        playerController.runSpeed -= item.speed;
        playerController.jumpHeight -= item.jump;
        if (item_o)
        {
            Destroy(item_o);
        }
        if (item_type == 2)
        {
            playerController.whosyourdaddy = false;
        }
        if (item_type == 1)
        {
            playerController.trail.gameObject.active=false;
        }
    }

    public void transitionEnd()
    {
        // A replay runs only in normal levels with the switch on; endless, low and freshman modes
        // relive at once.
        if (replay_switch && !isEndless && !low && !freshman)
        {
            replayBegin();
        }
        else
        {
            playerController.Relive();
            camera.reset();
            ui.ShowBackPage();
        }
    }



    public void replayBegin()
    {
        isReplay = true;
        replay.begin();
        ui.ShowReplay(true);
    }

    private GameController.GameState _gameState;

    public void pause()
    {
        // Toggles: the first call saves the time scale and freezes it at 0, and the next call
        // restores the saved value.
        if (Time.timeScale == 0f)
        {
            Time.timeScale = savedTimeScale;
        }
        else
        {
            savedTimeScale = Time.timeScale;
            Time.timeScale = 0;
        }
    }

    public void useItem()
    {

        // Only gameRestart clears item_time, so a booster can be used once per run, and never
        // while the player isn't controllable.
        if (item_time != 0 || !playerController.isControllable)
        {
            return;
        }
        if (item.count > 0)
        {
            ui.daoju.gameObject.SetActiveRecursively(false);
            item.count--;
            item.save();
            int itemcount = 0;
            // A per-type use counter is kept under a key such as "item_use_times2" for type 2. It
            // is read when the file exists, otherwise starts at 0, then is incremented, saved and
            // logged.
            if (null!=fileutils.ReadFile("item_use_times"+item_type)){
                itemcount = fileutils.ReadInt("item_use_times"+item_type);
            }
            itemcount++;
            fileutils.WriteFile("item_use_times"+item_type,itemcount);
            Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Booster_Use(environment.game_days, item_type, itemcount);

            item_time = Time.time;
			audio.useItem(item_type);
            if (item_type == 2)
            {
                // Type 2 also spawns an effect that follows the player; Update has it call change
                // during the last second, and itemStop destroys it.
                item_o = InitResources("ItemEffect/" + environment.Item);
                item_o.GetComponent<follow>().tt = playerController.transform;
            }
            playerController.jumpHeight += item.jump;
            playerController.runSpeed += item.speed;
            
            if (item_type == 2)
            {
                playerController.whosyourdaddy = true;
            }
            if (item_type == 1)
            {
                playerController.trail.gameObject.active = true;
            }
        }

    }

	
    void Awake()
    {

        if (instance == null)
        {
            instance = this;
        }
        environment = MyEnvironment.GetInstance();
        if (environment.yindao && !freshman)
        {
            environment.yindaojiesu();
        }
        scene = environment.getScene(environment.Scene);

        isReplay = false;
        r = new List<UnityEngine.Object>();
        _gameState = GameState.Play;
        settings = Privedex.Replay.Settings.getInstance();
        replay_switch = environment.Replay;
        gamestart = false;
        sceneManager = Jalrinor.Scenes.SceneManager.GetInstance();
        BeforeStart = GameObject.Find("BeforeStart");

        current_level = environment.getCurrentLevel();
        current_time = current_level.target_time;
        item_type = environment.Item;
        item = environment.getItem(item_type);

        if (environment != null)
        {
            // For example, Scene 2 and Lv 3 give "Scenes/2/lv_3", and Character 4 gives
            // "Character/character_04", or the Character_low folder in low mode.
            levelPath = "Scenes/" + environment.Scene + "/lv_" + environment.Lv;

            if (low)
            {
                characterPath = "Character_low/character_0" + environment.Character;
            }
            else
            {
                characterPath = "Character/character_0" + environment.Character;
            }
            c = environment.getCharactor(environment.Character);
        }
		else
		{
		    levelPath = "Scenes/2/lv_1";
		    characterPath = "Character/character_04";

		    data = new Hashtable();
		    data.Add("scene", levelPath);
		    data.Add("character", characterPath);
		}

		InitLevel(levelPath,characterPath);

		fingerListener = GetComponent<FingerListenner>();

        // Update sorts the checkpoint and check managers on the seventh frame it runs, because
        // count climbs from 0 to 6 before count > 5 holds.
        sort = true;
        count = 0;
		InitTarget();
		if (isEndless && !low)
		{
		    endless_manager = GameObject.Find("EndlessManager").GetComponent<EndlessManager>();

		    Singleton<FlurryLogger>.Instance.Level_Play_Replay(-1);
		    // A marker file written with 11 records that this mode or level has been opened
		    // before, so each first-play event is logged once.
		    if (null == fileutils.ReadFile("first_open_endless"))
		    {
		        fileutils.WriteFile("first_open_endless", 11);
		        Singleton<FlurryLogger>.Instance.Endless_Play_First(environment.game_days);

		    }
		}
		else
		{
		    if (null == fileutils.ReadFile("first_open_" + environment.nLevel))
		    {
		        fileutils.WriteFile("first_open_" + environment.nLevel, 11);
		        Singleton<FlurryLogger>.Instance.Level_Play_First(environment.nLevel);
		    }
		    Singleton<FlurryLogger>.Instance.Level_Play_Replay(environment.nLevel);
		}
    }

    private void InitTarget()
    {
    }

    public void quit()
    {
        // The time scale is global, so it is restored before leaving; otherwise a quit from pause
        // would carry a frozen clock into the next scene.
        if (Time.timeScale == 0f)
        {
            Time.timeScale = savedTimeScale;
        }
        Hashtable data = new Hashtable();
        // Endless mode returns to the character screen and every other mode goes to GameList, both
        // through the Loading scene.
        if (isEndless&&!low)
        {
            data.Add("Scene", "Character");
            sceneManager.SetSceneParams("Loading", data);
            Application.LoadLevel("Loading");
            return;
        }
        data.Add("Scene", "GameList");
        sceneManager.SetSceneParams("Loading", data);
        Application.LoadLevel("Loading");
    }

    public void next()
    {
        if (freshman)
        {
            quit();
            return;
        }
        Hashtable data = new Hashtable();
        Privedex.Info.Level l = environment.nextLv();
        if (l == null)
        {
            data.Add("Scene", "Main");
            sceneManager.SetSceneParams("Loading", data);
            Application.LoadLevel("Loading");
            return;
        }
        if (!low)
        {
            // An owned next level (have == 1) is played at once and costs one Power; otherwise the
            // level list is shown.
            if (l.have == 1)
            {
                data.Add("Scene", "Playing");
                environment.Power--;
            }
            else
            {
                data.Add("Scene", "GameList");
            }
        }
        else
        {
            data.Add("Scene", "Playing_low");
        }

        sceneManager.SetSceneParams("Loading", data);
        Application.LoadLevel("Loading");
    }

    public void LevelReady()
    {
    }

    public void InitLevel(string s, string p)
    {

        lv_name = s;
        if (isEndless)
        {
            lv_name = "lv_Endless";
        }

        if (Time.timeScale == 0f)
        {
            Time.timeScale = savedTimeScale;
        }
        // Keeps the folder part of the level path, including the last slash: "Scenes/2/lv_3" gives
        // "Scenes/2/". Background, Start_Terrain, S and E are loaded from that folder.
        string s_first = s.Substring(0, s.LastIndexOf("/") + 1);

        if (!Background && !isEndless && !low)
        {
            Background = InitResources(s_first + "Background");
            InitResources(s_first + "Start_Terrain");
        }

        if (!isEndless)
        {
            if (Start_Platform == null)
            {
                Start_Platform = InitResources(s_first + "S").transform;
                // The start position is the active scene object named "start", looked up after the
                // start platform has been instantiated.
                Start_Position = GameObject.Find("start").transform;
            }
            if (End_Platform == null)
            {
                End_Platform = InitResources(s_first + "E").transform;
            }
        }
        

        if (player == null)
        {
            player = InitResources(p);
        }

        playerController = player.GetComponentInChildren<ThirdPersonController>();

        if (!Level && !isEndless)
        {
            Level = InitResources(s);
            // Levels run toward negative x: the level sits one start-platform length left of the
            // origin, and the end platform one level length further left.
            Level.transform.position = Start_Platform.GetComponent<Attribute>().Length * new Vector3(-1, 0, 0);
            // Links the platform chain: start platform to level start, and level end to end
            // platform. The end platform is then parented to the level.
            Start_Platform.GetComponentInChildren<PlatForm>().next = Level.GetComponent<Attribute>().start;
            Level.GetComponent<Attribute>().end.next = End_Platform.GetComponentInChildren<PlatForm>();
            End_Platform.position = Level.transform.position + Level.GetComponent<Attribute>().Length * new Vector3(-1, 0, 0);
            End_Platform.transform.parent = Level.transform;
        }

        if (Level != null)
        {
            // Collects the level's Reset components; Init moves the previous set to last_r.
            Init(Level.transform);
        }


        // Life, run speed and jump come from the selected character; gameRestart restores life
        // from the same source.
        life = c.life;

        playerController.runSpeed = c.speed;
        playerController.jumpHeight = c.jump;


		
		
		// The cloth material is looked up by character and cloth number, for example
		// "Character/Cloth/4/2".
		Material material = Resources.Load("Character/Cloth/" + environment.Character + "/" + environment.Cloth) as Material;
		playerController.GetComponentInChildren<SkinnedMeshRenderer>().material=material;


        // In endless mode Start_Position is not loaded above, so it must already be assigned.
        playerController.startPosition = Start_Position;
        playerController.transform.position = Start_Position.position;
        playerController.restart();
        if (follow_background)
        {
            follow_background.tt = playerController.transform;
        }

        LevelReady();
    }

    public void gameStart()
    {
        if (!low)
        {
            ui.initLife(life);
            ui.CloseTips();
            ui.ShowGame();

            if (freshman)
            {
                GetComponent<TextController>().ShowGesture(0);
            }
        }
        playerController.gameStart();
        player_die = false;
        ui.setTime(current_time);
        gamestart = true;
        gameStartTime = Time.time;
        lastStartTime = Time.time;
        last_time = 0;
    }

    public void gameRestart()
    {
        audio.Begin();
        // Because pause toggles, calling it only while the scale is 0 always unfreezes.
        if (Time.timeScale == 0f){
            pause();
        }
        if (item_time != 0 && !use_item)
        {
            itemStop();
        }
        // Clearing item_time and use_item allows one booster use again in the new run.
        item_time = 0f;
        use_item = false;
        if (star)
        {
            star.active = true;

        }
        star_num = 0;
        last_time = 0;
        resurrection_times = 0;
        replay.removeOld();
        ui.setTime(current_time);
        // gamestart stays false until gameStart, so Update doesn't advance last_time in between.
        gamestart = false;
        life = c.life;
        Reset();
        if (isEndless)
        {
            endless_manager.restart();
        }
		playerController.restart();
        if (isEndless && !low)
        {
            Singleton<FlurryLogger>.Instance.Level_Play_Replay(-1);
        }
        else
        {
            Singleton<FlurryLogger>.Instance.Level_Play_Replay(environment.nLevel);
        }
    }

    public void removeLevel()
    {
    }

    public GameObject InitResources(string s)
    {
        return (GameObject)Instantiate(Resources.Load(s, typeof(GameObject)));
    }

    public void Init(Transform t)
    {
        if (resets != null)
        {
            last_r = resets;
        }

        resets = t.GetComponentsInChildren<Reset>();
    }

    public bool player_run = true;
    public bool sort;
    private int count;
void Update()
{
    // During replay playback, no timer, sorting or booster expiry advances.
    if (isReplay)
    {
        return;
    }


    if (sort&&!isEndless){
        if(count > 5)
        {
            cp.sort();
            check_manager.sort();
            replay.Init();
            sort = false;
        }
        count++;
    }
    if (item_time != 0 && !use_item)
    {
        // Booster expiry example with item.time 5: a type-2 effect calls change every frame from 4
        // s to 5 s after use, and at 5 s itemStop removes the bonus.
        if (Time.time - item_time >= item.time)
        {
            itemStop();
        }
        else if(item_type==2&&Time.time - item_time >= item.time-1f)
        {
            item_o.GetComponent<shinning>().change();
        }
    }
    if(!isEndless){

        if (gamestart&&Time.timeScale!=0&&!playerController.win&&!isReplay&&!player_die){
            // A running type-3 booster holds the clock still.
            if(item_type!=3||item_time==0||use_item){
                last_time += Time.deltaTime;
            }
        }

        if (last_time < current_time)
        {
            // Shows the whole seconds left: a target of 150 with last_time 12.7 displays 138. Once
            // last_time reaches the target, the label shows 0.
            int seconds = Mathf.FloorToInt(last_time);
            ui.setTime(current_time - seconds);

            if (last_time >= current_time)
                return;

        }
        else {
            ui.setTime(0);
        }

	}
    else
    {
        // Endless mode counts up with no condition and no target.
        last_time += Time.deltaTime;
    }
}

    public void SkipBeforeStart()
    {
    }

    public void Reset()
    {
        // Runs doit on the current level's Reset components and on the set saved by the previous
        // Init call.
        lastStartTime = Time.time;
        if (resets != null)
            foreach (Reset r in resets)
            {
                r.doit();
            }

        if (last_r != null)
            foreach (Reset r in last_r)
            {
                r.doit();
            }
    }

    // Use this for initialization
    void Start()
    {

        ui.setTime(current_time);
        // audio is replaced here by the AudioManager singleton, so calls that play sounds rely on
        // Start having run.
        audio = SingletonScript<AudioManager>.Instance;
    }

    public void Win()
    {
        // The win flag makes this block run once per win.
        if (!playerController.win)
        {
            playerController.win = true;
            playerController.transform.position = win.position;
            if (item_time != 0 && !use_item)
            {
                itemStop();
            }

            Singleton<FlurryLogger>.Instance.Level_Time(environment.game_days, environment.nLevel, Mathf.FloorToInt(last_time));
			audio.Win();
            if (!low)
            {
                // Outside low mode, finishing gives one star and beating the target time gives
                // another. Adding the star from getStar, a run can reach 3 (1 + 1 + 1). Low mode
                // always gives 3.
                if (last_time < current_time)
                {
                    star_num++;
                }
                star_num++;
            }
            else
            {
                star_num = 3;
            }
            if (!freshman)
            {
                // A best_time of 0 means no time has been recorded yet.
                if (current_level.best_time == 0 || current_level.best_time > last_time)
                {
                    current_level.best_time = Mathf.FloorToInt(last_time);

                }

                if (current_level.star < star_num)
                {
                    // Only the gain over the level's previous star count is added to the
                    // environment total: 3 stars after a recorded 1 adds 2.
                    environment.Star += (star_num - current_level.star);
                    current_level.star = star_num;
                }

                if (current_level.complete == 0)
                {
                    current_level.complete = 1;
                    Singleton<FlurryLogger>.Instance.Level_Complete_First(environment.nLevel);
                    // Sets bit Lv - 1 in the scene's completion mask, so Lv 3 sets bit 2 (value
                    // 4). 1023 means bits 0 to 9 are all set, that is, levels 1 to 10 are
                    // complete.
                    scene.complete = scene.complete | 1 << ((environment.Lv - 1) & 31);
                    if (scene.complete == 1023)
                    {
                        MyAchievement.GetInstance().Complete(5 + scene.num);
                    }
                    environment.Level_record = environment.nLevel;
                }

                scene.save();
                current_level.save();
                environment.unlock();
            }
            else
            {
                environment.NoviceguidanceFinish();
            }




            // Low mode skips the win screen and loads the next level directly after the ad.
            if (low)
            {
                testAndroid.showAds();
                next();
                return;
            }

            ui.Win();
        }
    }
    /// <summary>
    /// gameRestart doesn't clear this counter, so it carries across runs of this controller.
    /// </summary>
    int lowDeaths;
}

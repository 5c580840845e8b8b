/*
 * Plays the game's music and sound effects through a singleton that keeps one persistent
 * AudioSource object per sound name. Awake registers the music sources at once. After a two-second
 * wait it registers the effect sources, but only when environment.getHigh() is true. Begin then
 * picks the background track for the loaded scene. Gameplay code calls the named methods, most of
 * which stay silent during a replay, while Wheel and Moveplatform count overlapping loops so a
 * shared effect stops only after its last source ends.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Sounds;
using Jalrinor.Cs;
using Privedex.Constant;

public class AudioManager : AbsSoundManager<AudioManager>
{
    /// <summary>
    /// Number of wheel obstacles currently sounding; Wheel adds one per start and subtracts one per
    /// stop, and Begin sets it back to zero on each scene.
    /// </summary>
    int wheelCount;

    /// <summary>
    /// Count of moving platforms currently sounding, handled the same way as wheelCount.
    /// </summary>
    int platformCount;

    /// <summary>
    /// Each string is both the GameObject name getAudio looks for and the prefab name under
    /// Audio/prefeb, and is the name passed to PlayEffect or PlayMusic.
    /// </summary>
    private string win = "Music_Win";
    private string fail = "Music_Fail";
    string button = "Effect_button";
    string step = "Effect_step";
    string run = "Effect_run";
    string splash = "Effect_splash";
    string booster = "Effect_booster";

    string bgm = string.Empty;

    string tan = "Effect_jump";
    string land = "Effect_land_common";
    string fall = "Effect_land_heavy";
    string punch = "Effect_punch";
    string wheel = "Effect_wheel";
    string impact = "Effect_impact";
    string moveplatform = "Effect_moveplatform";
    string buy_booster = "Effect_buy_booster";
    string fire = "Effect_fire";
    string star = "Effect_star";

    /// <summary>
    /// Base names that get a character or type number appended, so Character 2 gives
    /// Effect_scream_02, one of the variants 1 to 4 loaded in DelayGoto.
    /// </summary>
    string hit = "Effect_hit_0";
    string jump = "Effect_jump_0";
    string scream = "Effect_scream_0";

    Privedex.Constant.MyEnvironment environment;

    /// <summary>
    /// True while sound is on; it starts true, so Awake's call to Toggle turns it off when the
    /// stored Voice setting is off.
    /// </summary>
    public bool toggle = true;
    public void Scream()
    {
        
        // Like most effect methods here, this makes no sound during a replay; Star, Buybooster,
        // click, Win, Fail, Wheel and Moveplatform have no such check.
        if (GameController.instance.isReplay) return;
        PlayEffect(scream + environment.Character);
    }

    public void Hit()
    {
        if (GameController.instance.isReplay) return;
        PlayEffect(hit + environment.Character);
    }

    public void Jump()
    {
        if (GameController.instance.isReplay) return;
        PlayEffect(jump + environment.Character);
    }

    public void Star()
    {
        PlayEffect(star);
    }

    public void Buybooster()
    {
        PlayEffect(buy_booster);
    }

 
    /// <summary>
    /// Coroutine started by Awake; it waits two seconds and then registers the effect sources only
    /// if getHigh() is true. The argument a is not read.
    /// </summary>
    IEnumerator DelayGoto(int a)
    {
        

        yield return new WaitForSeconds(2);
        if (environment.getHigh())
        {
            Instance.audioSources.Add((getAudio(button)));
            Instance.audioSources.Add((getAudio(step)));
            Instance.audioSources.Add((getAudio(splash)));
            Instance.audioSources.Add((getAudio(tan)));
            Instance.audioSources.Add((getAudio(land)));

            Instance.audioSources.Add((getAudio(fall)));

            Instance.audioSources.Add((getAudio(punch)));
            Instance.audioSources.Add((getAudio(wheel)));
            Instance.audioSources.Add((getAudio(impact)));
            Instance.audioSources.Add((getAudio(moveplatform)));
            Instance.audioSources.Add((getAudio(run)));
            Instance.audioSources.Add((getAudio(buy_booster)));
            Instance.audioSources.Add((getAudio(fire)));
            Instance.audioSources.Add((getAudio(star)));

            // Four variants of each, for example Effect_booster3 and Effect_hit_03.
            for (int i = 1; i <= 4; i++)
            {
                Instance.audioSources.Add((getAudio(booster + i)));
                Instance.audioSources.Add((getAudio(hit + i)));
                Instance.audioSources.Add((getAudio(jump + i)));
                Instance.audioSources.Add((getAudio(scream + i)));
            }
        }

    }

    /// <summary>
    /// An empty audioSources list marks the first setup, so sources are loaded and registered once,
    /// while Begin runs on every Awake to choose the new scene's music.
    /// </summary>
    public override void Awake()
    {
        
        base.Awake();
        if (Instance.audioSources.Count == 0)
        {
            environment = MyEnvironment.GetInstance();
            if (!environment.Voice) {
                Toggle();
            }
            Instance.audioSources.Add((getAudio(win)));
            Instance.audioSources.Add((getAudio(fail)));
            Instance.audioSources.Add((getAudio("Music_Menu")));
            for(int i = 1; i <= 4; i++) {
                Instance.audioSources.Add((getAudio("Music_Playing_" + i)));
            }
            StartCoroutine(DelayGoto(1));
        }
        Instance.Begin();
    }  

    /// <summary>
    /// The manager lives through every scene, so it counts play time (since launch, and in all)
    /// and moves the 300 s energy countdown, which runs only while energy is below its maximum.
    /// </summary>
    void Update()
    {
        // Time.time is seconds since launch, so Once_time is overwritten each frame, while
        // Total_time sums frame durations.
        MyAchievement.GetInstance().Once_time = Time.time;
        MyAchievement.GetInstance().Total_time += Time.deltaTime;
        MyEnvironment env = MyEnvironment.GetInstance();
        if (env.Power < env.Max_power)
        {
            env.Power_time += Time.deltaTime;
        }
    }

    /// <summary>
    /// The argument is not read; each call flips the on/off state.
    /// </summary>
    void voice(bool voice)
    {
        Toggle();
    }

    public void Impact()
    {
        
        if (GameController.instance.isReplay) return;
        PlayEffect(impact);
    }

    public void Punch()
    {
        if (GameController.instance.isReplay) return;
        PlayEffect(punch);
    }

    public void Land()
    {
        
        if (GameController.instance.isReplay) return;
        PlayEffect(land);
    }

    public void Fall()
    {
        
        if (GameController.instance.isReplay) return;
        PlayEffect(fall);
    }

    public void useItem(int type)
    {
        
        if (GameController.instance.isReplay) return;
        PlayEffect(booster + type);
    }

    /// <summary>
    /// Flips the sound state, writes it to environment.Voice, and moves this object to the origin
    /// when on or to (100, 100, 100) when off.
    /// </summary>
    public void Toggle()
    {
        this.toggle = !this.toggle;
        environment.Voice = this.toggle;
        if (this.toggle)
        {
            this.transform.position = Vector3.zero;
        }
        else
        {
            this.transform.position = new Vector3(100, 100, 100);
        }

    }

    public void Splash()
    {
        if (GameController.instance.isReplay) return;
        PlayEffect(splash);
    }

    public void Tan()
    {
        if (GameController.instance.isReplay) return;
        PlayEffect(tan);
    }

    public void click()
    {
        PlayEffect(button);
    }

    /// <summary>
    /// Loading scenes get no music; Playing scenes get Music_Playing_ plus environment.Scene (Scene
    /// 3 gives Music_Playing_3); all others get Music_Menu.
    /// </summary>
    public void Begin()
    {
        platformCount = 0;
        wheelCount = 0;
        
        if (Application.loadedLevelName.Contains("Loading")) return;

        if (Application.loadedLevelName.Contains("Playing")) 
        {
            bgm = "Music_Playing_" + environment.Scene;
        }
        else
        {
            bgm = "Music_Menu";
        }
        // A track already playing is left alone, so moving between menu scenes does not restart
        // the menu music.
        if (IsPlaying(bgm)) return;
        StopAllMusic();
        BGM();
    }

    public void BGM()
    {
        PlayMusic(bgm);
    }

    /// <summary>
    /// Starts the loop only if it is not already playing, so a call with true every frame does not
    /// restart it. During a replay it is stopped first, then t is applied as usual.
    /// </summary>
    public void Step(bool t)
    {
        if (GameController.instance.isReplay)
        {
            StopEffect(step);
        }
        if (t)
        {
            if (!IsPlaying(step))
            {
                PlayEffect(step);
            }
        }
        else
        {
            if (IsPlaying(step))
            {
                StopEffect(step);
            }
        }
    }

    public void Run(bool t)
    {
        if (GameController.instance.isReplay)
        {
            StopEffect(run);
        }
        if (t)
        {
            if (!IsPlaying(run))
            {
                PlayEffect(run);
            }
        }
        else
        {
            if (IsPlaying(run))
            {
                StopEffect(run);
            }
        }
    }

    /// <summary>
    /// Type 0 is a wheel and type 1 a moving platform; other types are ignored.
    /// </summary>
    public void Obstacle(int type, bool t)
    {
        if(type==0){
            Wheel(t);
        }
        else if (type == 1)
        {
            Moveplatform(t);
        }
    }

    /// <summary>
    /// Each start increments platformCount; the shared effect stops only when every started platform has
    /// reported false.
    /// </summary>
    public void Moveplatform(bool t)
    {
        if (t)
        {
            platformCount++;

            PlayEffect(moveplatform);
        }
        else
        {
            platformCount--;
            if (platformCount == 0)
                StopEffect(moveplatform);
        }

    }

    /// <summary>
    /// With two wheels started, the first stop leaves wheelCount at 1 and the sound playing; the
    /// second brings it to 0 and stops it.
    /// </summary>
    public void Wheel(bool t)
    {
        if (t)
        {
            wheelCount++;
            PlayEffect(wheel);
        }
        else
        {
            wheelCount--;
            if (wheelCount == 0)
                StopEffect(wheel);
        }

    }

    public void Win()
    {
        StopAllMusic();
        StopAllEffect();
        PlayMusic(win);
        PlayEffect(fire);
    }

    public void Fail()
    {
        StopAllEffect();
        StopAllMusic();
        PlayMusic(fail);
    }

    /// <summary>
    /// Reuses an object already named fileName. Otherwise it instantiates the prefab and renames it
    /// from its (Clone) name so later Find calls match. It then keeps the object across scene
    /// loads.
    /// </summary>
    public AudioSource getAudio(string fileName)
    {
        GameObject audioGO = GameObject.Find(fileName);
        if (audioGO == null)
        {
            audioGO =
                Instantiate(
                    Resources.Load("Audio/prefeb/" + fileName)) as GameObject;
            audioGO.name = fileName;
            DontDestroyOnLoad(audioGO);
        }
        return audioGO.GetComponent<AudioSource>();
    }
}

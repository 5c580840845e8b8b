using System.Globalization;
using System.Linq;

/// <summary>
/// The run scenes (Playing, Playing_low, Endless, Noviceguidance) and the prefabs GameController,
/// EndlessManager and the player load. A level runs along negative x: the start platform S, the
/// level (ground boxes on layer 16 with two gaps, its checkpoint, camera points, star and endless
/// point) and the finish platform E with its flag. A character is the controller with its clips
/// and the ragdoll (leap) whose tree mirrors it.
/// </summary>
static partial class Scenes
{
	static partial void Levels()
	{
		scenes["Playing"] = Run("");
		// A low run never shows the tips nor opens the game page (GameController.gameStart), nor counts lives; a death shows the booster.
		scenes["Playing_low"] = Rows(Run("low=true").Where(r => r != "UI/game_page; inactive" && r != "UI/game_page/life; UILabel")
			.Select(r => r.Replace(" life=UI/game_page/life,", "")), "UI/tips; inactive", "UI/game_page/daoju; inactive");
		scenes["Noviceguidance"] = Rows(Run("freshman=true"),
			"GameController; TextController{gesture=UI/gestures/swipe|UI/gestures/tap|UI/gestures/down}", "UI/end_tips/Next; BoxCollider",
			new[] { "swipe", "tap", "down" }.Select(g => "UI/gestures/" + g + "; UISprite{spriteName=gesture_" + g + "}; inactive"));
		scenes["Endless"] = Rows(Run("isEndless=true, Start_Platform=Start_Platform, Start_Position=Start_Platform/start"),
			Start("Start_Platform"),
			"EndlessManager; EndlessManager{start=Start_Platform/platform, meter=UI/game_page/meter}", "UI/game_page/meter; UILabel",
			// The endless menu (NGUIEndlessMode, whose screen no load names) is the checkout's: it acts only while the checkout shows.
			// Its rank dialog stands beside the checkout (which shows all it holds), hidden until asked for; its Rank_Quit is wired to it.
			"UI/check; NGUIEndlessMode{Rank_Dialog=UI/Rank_Dialog}",
			new[] { "Rank_Button", "Play_Button", "back_to_main" }.Select(b => "UI/check/" + b + "; BoxCollider"),
			"UI/Rank_Dialog; inactive", "UI/Rank_Dialog/list; NGUIRankList",
			Each(10, "#", "UI/Rank_Dialog/list/row#; NGUIRankItem", "UI/Rank_Dialog/list/row#/num; UILabel", "UI/Rank_Dialog/list/row#/time; UILabel",
				"UI/Rank_Dialog/list/row#/meter; UILabel"),
			"UI/Rank_Dialog/mine; NGUIMyRank", "UI/Rank_Dialog/mine/num; UILabel", "UI/Rank_Dialog/mine/meter; UILabel",
			"UI/Rank_Dialog/Rank_Quit; BoxCollider; UIEvent{listener=UI/check}");

		for (int s = 1; s <= 4; s++) {
			prefabs["Scenes/" + s + "/S"] = Start("S");
			prefabs["Scenes/" + s + "/E"] = Rows("E", "E/platform; PlatForm", Ground("E/platform", 0, 30),
				"E/Finish; Flag; BoxCollider{isTrigger=true}; pos=-3 1 0");
			for (int n = 1; n <= 10; n++) {
				string l = "lv_" + n;
				prefabs["Scenes/" + s + "/" + l] = Rows(l + "; Attribute{Length=22, start=" + l + "/p1, end=" + l + "/p3}",
					l + "/p1; PlatForm{next=" + l + "/p2}", Ground(l + "/p1", 0, 10),
					l + "/p2; PlatForm{next=" + l + "/p3}", Ground(l + "/p2", 11.5f, 6.5f),
					l + "/p3; PlatForm", Ground(l + "/p3", 19.5f, 2.5f),
					l + "/Checkpoint_2; CheckPoint; BoxCollider{isTrigger=true}; pos=-12.5 1 0",
					l + "/cam_1; CameraPoint; BoxCollider{isTrigger=true}; pos=-5 0 0",
					l + "/cam_2; CameraPoint; BoxCollider{isTrigger=true}; pos=-15 0 0",
					l + "/Star; StarShinning{speed=90}; BoxCollider{isTrigger=true}; pos=-15 1 0",
					l + "/EndlessPoint; EndlessPoint; BoxCollider{isTrigger=true}; pos=-2 1 0");
			}
		}

		// The ragdoll (car2) copies the controller (car) child by child, so its tree is a prefix of car's.
		string[] clips = { "idle", "walk", "run", "jumpPose", "jumpLandedPose", "jumpStandPose", "runJumpPose", "runJumpLandedPose",
			"runJumpStandPose", "crouch", "crouched", "crouchedMoving", "arise", "arise2", "back", "runStop", "grovel", "grovelArise" };
		string bones = "/Bip001", spine = bones + "/Bip001 Spine1", hand = spine + "/Bip001 L Hand";
		foreach (string folder in new[] { "Character", "Character_low" }) {
			bool low = folder.EndsWith("low");
			for (int c = 1; c <= 4; c++) {
				string p = "character_0" + c;
				prefabs[folder + "/" + p] = Rows(p,
					p + "/car; ThirdPersonController{leap=" + p + "/car2, body=" + p + "/car" + bones + ", head=" + p + "/car" + spine + "/Bip001 Head, " +
						string.Join(", ", clips.Select(k => (k == "arise2" ? "ariseAnimation2" : k + "Animation") + "=" + k)) +
						// The low controller does not look its trail up (the Boots show it): the prefab hands it on, hidden.
						(low ? ", trail=" + p + "/car/trail" : "") + "}; Animation; AudioSource; CharacterController" + (low ? "" : "; LegAnimator"),
					p + "/car" + hand, p + "/car" + spine + "/Bip001 Head", p + "/car/mesh; SkinnedMeshRenderer",
					p + "/car/trail; TrailRenderer" + (low ? "; inactive" : ""),
					p + "/car2; CarController2{root=" + p + "/car}" + (low ? "" : "; FixedJoint"),
					new[] { bones, spine, hand }.Select(b => p + "/car2" + b + "; BoxCollider; Rigidbody"));
			}
		}
		prefabs["Effects/Star"] = new[] { "star_effect; follow" };
		prefabs["ItemEffect/2"] = new[] { "shield; follow; shinning", "shield/bubble; MeshRenderer" };
	}

	/// <summary>
	/// A run scene: the controller (with its finger input, camera-point and checkpoint managers and
	/// the replay), the cameras, the spot the winner stands on, and the in-game UI with its checkout.
	/// </summary>
	static string[] Run(string game)
	{
		string u = "UI", k = u + "/check";
		return Rows(
			"GameController; GameController{ui=UI, cp=GameController, check_manager=GameController, replay=GameController, win=win" +
				(game == "" ? "" : ", " + game) + "}; FingerListenner; CPManager; CheckManager; ReplayController",
			// win: where GameController.Win puts the player, on the finish platform by the flag.
			"uiCamera; Camera", "Main Camera; Camera; SmoothFollow; tag=MainCamera", "win; pos=-31 0 0", "AudioManager; AudioManager",
			u + "; PlayingButtonListenner{tips=UI/tips, game_page=UI/game_page, pause_page=UI/pause_page, replay_page=UI/replay_page, " +
				"revive_page=UI/revive_page, end_tips=UI/end_tips, time=UI/game_page/time, life=UI/game_page/life, " +
				"replay_text=UI/pause_page/ReplaySwitch/state, daoju=UI/game_page/daoju, transitionPage=UI/transition, back_page=UI/back_page, " +
				"fade=UI/fade, check=UI/check}",
			u + "/tips; UISprite{spriteName=tips}",
			u + "/game_page; inactive", u + "/game_page/time; UILabel", u + "/game_page/life; UILabel", u + "/game_page/daoju; UISprite; BoxCollider",
			u + "/game_page/Pause; BoxCollider",
			new[] { "Resume", "Restart", "Quit", "ReplaySwitch" }.Select(b => u + "/pause_page/" + b + "; BoxCollider"), u + "/pause_page/ReplaySwitch/state; UILabel",
			u + "/replay_page/ReplayPause; BoxCollider", u + "/replay_page/ReplayClose; BoxCollider",
			u + "/revive_page/Revive; BoxCollider", u + "/revive_page/GiveUp; BoxCollider",
			u + "/end_tips; UISprite{spriteName=end_tips}",
			u + "/transition; UISprite{spriteName=black, alpha=0}; NGUITransitionPage{enabled=false}",
			u + "/back_page; UISprite{spriteName=black, alpha=0}; TweenAlpha{from=1, to=0, enabled=false}; NGUIBackPage{tt=UI/back_page, enabled=false}",
			u + "/fade; UISprite{spriteName=black, alpha=0}; FadeOut{game=GameController, enabled=false}",
			// CheckoutPage finds its labels, win/failed, Restart/Next and the stars (star_a_N, star_b_N) by name.
			k + "; CheckoutPage{time2=UI/check/time_label, ee=UI/check/icon, ui=UI}",
			k + "/win; UISprite{spriteName=win}", k + "/failed; UISprite{spriteName=failed}", k + "/icon; UISprite{spriteName=time}",
			k + "/time_label; UILabel", k + "/time_text; UILabel", k + "/coin_text; UILabel", k + "/end_text; UILabel",
			Each(3, "#", k + "/rate/a#/star_a_#; UISprite{spriteName=star}; UIAnchor; Animation", k + "/rate/b#/star_b_#; UISprite{spriteName=black_star}"),
			new[] { "Restart", "Next", "Quit" }.Select(b => k + "/" + b + "; BoxCollider"));
	}

	/// <summary>
	/// A start platform: ground, the start point, the first checkpoint and camera point.
	/// </summary>
	static string[] Start(string s)
	{
		return Rows(s + "; Attribute{Length=6}", s + "/platform; PlatForm", Ground(s + "/platform", 0, 6), s + "/start; pos=-1 0 0",
			s + "/Checkpoint_1; CheckPoint; BoxCollider{isTrigger=true}; pos=-1 1 0",
			s + "/cam_0; CameraPoint; BoxCollider{isTrigger=true}; pos=-1 0 0");
	}

	/// <summary>
	/// A platform's ground: a thin box on layer 16 whose top is y = 0, from x = -from for length.
	/// </summary>
	static string Ground(string platform, float from, float length)
	{
		return platform + "/ground; BoxCollider; layer=16; pos=" + (-from - length / 2).ToString(CultureInfo.InvariantCulture) + " -0.1 0; scale=" +
			length.ToString(CultureInfo.InvariantCulture) + " 0.2 4";
	}
}

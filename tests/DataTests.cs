/*
 * Each test writes a player's saved prefs through Play.Saved, drives the game with a script of
 * waits, clicks, taps, swipes, key presses and show commands, and then checks the printed output,
 * the MyEnvironment and MyAchievement singletons, and that Engine.Errors stayed empty. A second
 * Run on the same Play is the relaunch the restart test checks across. The saved helper adds a
 * last-visit day and a login streak, and quick is the extra argument list passed to Run by the
 * tests that wait for minutes.
 */
using System;
using Privedex.Constant;
using UnityEngine;
using Xunit;

/// <summary>
/// Player data: what a player owns and reaches outlives a restart, energy comes back with play,
/// and the play-time and login-day achievements progress and complete.
/// </summary>
public class DataTests
{
	// Long waits run at a quarter-second step.
	static readonly string[] quick = { "--step", "0.25" };

	/// <summary>
	/// The prefs a player would have after earlier sessions, the last visit days days ago.
	/// </summary>
	static void saved(Play play, string prefs, int days = 0, int streak = 0)
	{
		// With the default days of 0 the prefs go through unchanged and no streak entry is added.
		if (days > 0) {
			// Entries are joined with semicolons, so saved(play, "", 1, 6) gives a leading
			// separator, then MenuTests.Day for yesterday, then server_Continue_Days=6.
			prefs += ";" + MenuTests.Day(DateTime.Today.AddDays(-days)) + ";server_Continue_Days=" + streak;
		}
		play.Saved(prefs);
	}

	[Fact]
	public void PurchasesAPlayedLevelAndAClaimedAchievementSurviveARestart()
	{
		using (Play play = new Play()) {
			saved(play, "cash=100000\ndiamond=1000\nNovice=yes");
			// First session: buys locked lv_02, the second character, the second cloth and one
			// item1, plays lv_01, quits, and claims achievement 25.
			play.Run("wait 6; click level; wait 1; click scene1/lv_02/locked; click buy_scene_yes; click scene1/lv_01/gogogo; wait 1; " +
				"click character2/buy_chararcter; click fast_buy_yes; click Cloth; click cloth2/buy_cloth; click fast_buy_yes; " +
				"click Item; click item1/buy_item; click next; wait 3; tap 100 100; swipe 100 240 300 240; wait 9; " +
				"click Quit; wait 1; click back; wait 1; click Achievement; click 25/receive");
			Assert.Empty(Engine.Errors);

			// The relaunch: the asserts below read the state this second launch brings up.
			play.Run("wait 6; click level; wait 1; show scene1");
			MyEnvironment e = MyEnvironment.GetInstance();
			Assert.Equal(1, e.getLevel(2, 1).have);
			Assert.Equal(1, e.getCharactor(2).have);
			Assert.Equal(1, e.getCloth(2, 2).have);
			Assert.Equal(1, e.getItem(1).count);
			Assert.Equal(3, e.getLevel(1, 1).star);
			Assert.Equal(3, e.Star);
			int best = e.getLevel(1, 1).best_time;
			// The best time is printed as two-digit minutes and seconds, so keeping it between 1
			// and 59 lets the check build "00:07" for a best of 7.
			Assert.InRange(best, 1, 59);
			Assert.Contains("time \"00:" + best.ToString("00") + "\"", play.After("show"));
			Assert.Equal(1, e.getAchievement(25).have);
			// A second launch the same day does not lengthen the login streak.
			Assert.Equal(1, MyAchievement.GetInstance().Continuous_days);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void SpentEnergyComesBackOnePointPer300SecondsWhileTheCountdownMoves()
	{
		using (Play play = new Play()) {
			saved(play, "Novice=yes");
			play.Run("wait 6; click level; wait 1; click scene1/lv_01/gogogo; wait 1; click next; wait 2; tap 100 100; wait 1; " +
				"click Pause; click Quit; wait 1; show Title; wait 60; show Title; wait 240; show Title; wait 30; show Title", quick);
			// Splitting on the command echo leaves the text before the first show at index 0, so
			// shown[1] to shown[4] are the four Title screens: just after the quit, then 60 s, 300
			// s and 330 s later.
			string[] shown = play.output.Split("> show Title");
			// One point went on starting the level. At the first show fewer than ten of its 300
			// seconds have passed (04:5x), 60 s later it reads 03:5x, and 300 s after the first
			// show the point is back and the timer is blank.
			Assert.Contains("power \"9/10\"", shown[1]);
			Assert.Contains("power_timer \"04:5", shown[1]);
			Assert.Contains("power \"9/10\"", shown[2]);
			Assert.Contains("power_timer \"03:5", shown[2]);
			Assert.Contains("power \"10/10\"", shown[3]);
			Assert.Contains("power_timer \"\"", shown[3]);
			// At its max energy stays put and the countdown stays blank.
			Assert.Contains("power \"10/10\"", shown[4]);
			Assert.Contains("power_timer \"\"", shown[4]);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void PlayTimeProgressesAndCompletesAchievements2And3()
	{
		using (Play play = new Play()) {
			// Starts with 3500 already saved under the total_time key.
			saved(play, "MyAchievementtotal_time=3500");
			play.Run("wait 6; click Achievement; show 02; show 03; click close_Achiecement; " +
				"wait 120; click Achievement; show 02; show 03; click close_Achiecement; wait 200; click Achievement; show 02", quick);
			// Indexes 1 and 2 are 02 and 03 at launch, 3 and 4 are the same two after 120 s, and 5
			// is 02 after 200 s more.
			string[] shown = play.output.Split("> show ");
			// Traced: 02 goes from 0 / 5 to 2 / 5 in 120 s and is claimable 200 s later, while
			// 03's bar at 0.97 matches 3500 of 3600 and is claimable once 120 s are added.
			Assert.Contains("progress_text \"0 / 5\"", shown[1]);
			Assert.Contains("progress_text \"0 / 1\"", shown[2]);
			Assert.Contains("progress_bar (0.97)", shown[2]);
			Assert.Contains("progress_text \"2 / 5\"", shown[3]);
			Assert.Contains("receive *", shown[4]);
			Assert.Contains("receive *", shown[5]);
			Assert.Equal(1, MyEnvironment.GetInstance().getAchievement(2).complete);
			Assert.Equal(1, MyEnvironment.GetInstance().getAchievement(3).complete);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void ASeventhDayInARowGivesTheOutfitNotCoinsAndCompletesAchievement4()
	{
		using (Play play = new Play()) {
			// Last visit yesterday with a six-day streak, so this launch is the seventh day in a
			// row.
			saved(play, "", 1, 6);
			play.Run("wait 6; click get_daily_reward; click Achievement; show 04");
			Assert.Contains("DailyBonus_Open {continue_days=7}", play.output);
			Assert.Equal(1, MyEnvironment.GetInstance().getCloth(1, 3).have);
			// Cash stays at 1000 because the seventh-day reward is the outfit, unlike the 150
			// coins a first day gives in DeviceTests.
			Assert.Equal(1000, MyEnvironment.GetInstance().Cash);
			Assert.Equal(7, MyAchievement.GetInstance().Continuous_days);
			Assert.Contains("receive *", play.After("show"));
			Assert.Equal(1, MyEnvironment.GetInstance().getAchievement(4).complete);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void ComingBackAfterSevenDaysAwayCompletesAchievement5AndRestartsTheStreak()
	{
		using (Play play = new Play()) {
			// Last visit eight days ago: the seven days in between count as days away, and the
			// streak starts again at one.
			saved(play, "", 8, 6);
			play.Run("wait 6; click Achievement; show 05");
			Assert.Equal(7, MyAchievement.GetInstance().No_game_days);
			Assert.Equal(1, MyAchievement.GetInstance().Continuous_days);
			Assert.Contains("receive *", play.After("show"));
			Assert.Equal(1, MyEnvironment.GetInstance().getAchievement(5).complete);
		}
	}

	/// <summary>
	/// Looks the music object up by name, so a missing object ends in a NullReferenceException
	/// rather than false.
	/// </summary>
	static bool playing(string music)
	{
		return GameObject.Find(music).GetComponent<AudioSource>().isPlaying;
	}

	[Fact]
	public void OneSoundManagerLivesThroughTheScenesAndPlaysEachScenesMusic()
	{
		using (Play play = new Play()) {
			saved(play, "Novice=yes");
			// Voice is switched off here, and the second Run starts from that setting.
			play.Run("wait 6; click Settings_Button; click voice; show AudioManager");
			Assert.True(playing("Music_Menu"));
			// The game's mute: voice off moves the sound manager far from the origin.
			Assert.Contains("AudioManager at 100 100 100", play.After("show AudioManager"));
			Assert.False(MyEnvironment.GetInstance().Voice);
			// Relaunch: the first show finds the muted position, then voice goes back on before a
			// level is started.
			play.Run("wait 6; show AudioManager; click Settings_Button; click voice; show AudioManager; click Settings_Quit; " +
				"click level; wait 1; click scene1/lv_01/gogogo; wait 1; click next; wait 3");
			Assert.Contains("AudioManager at 100 100 100", MenuTests.Shown(play.output, "show AudioManager"));
			// The second show prints no position for the manager once voice is back on.
			Assert.DoesNotContain("AudioManager at", MenuTests.Shown(play.After("show AudioManager"), "show AudioManager"));
			Assert.True(MyEnvironment.GetInstance().Voice);
			Assert.True(playing("Music_Playing_1"));
			Assert.False(playing("Music_Menu"));
			// Exactly one object carries AudioManager after the scene loads of both Runs.
			Assert.Single(Engine.Objects, o => o.GetComponent<AudioManager>() != null);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void EnergyComesBackForTheTimeAwayAtLaunch()
	{
		using (Play play = new Play()) {
			// Left 1000 s ago with 2 points: 1000 / 300 gives 3 whole points back, so launch shows
			// 5/10.
			DateTime left = DateTime.Now.AddSeconds(-1000);
			saved(play, "power=2\npower_time_year=" + left.Year + "\npower_time_month=" + left.Month + "\npower_time_day=" + left.Day +
				"\npower_time_hour=" + left.Hour + "\npower_time_minute=" + left.Minute + "\npower_time_second=" + left.Second);
			play.Run("wait 6; show Title");
			Assert.Contains("power \"5/10\"", play.After("show"));
		}
	}
}

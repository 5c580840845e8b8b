/*
 * Plays level 1-1, the tutorial and endless mode through Play scripts, then checks the shown
 * widgets, the player's position and the saved results. Level builds the path from the main menu
 * to the start of 1-1, Run starts the clock and the running, and Jumps times the two jumps of 1-1
 * from that start; tests join these with waits. Car pulls every reported player position out of
 * the output in order. Along the course the player's x falls from about -1 at the start, so a
 * distance covered is an earlier x minus a later one.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Privedex.Constant;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// From Main: level select, level 1-1, the character screen (with what the test does there), play.
	/// </summary>
	static string Level(string character = "")
	{
		// character is inserted on the character screen before next. For example, Level("click
		// booster; click item1/buy_item; ") buys one item1 there, while the default empty string
		// goes straight to play.
		return "click level; wait 2; click lv_01/gogogo; wait 2; " + character + "click next; wait 2; ";
	}

	/// <summary>
	/// Where each "show car" found the player: x and y.
	/// </summary>
	static float[][] Car(string output)
	{
		// Parses with the invariant culture so a reported -20.5 reads the same under any machine
		// locale, giving one [x, y] pair per "car at" line in output order.
		return Regex.Matches(output, @"car at (\S+) (\S+)").Select(m => new[] {
			float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) }).ToArray();
	}

	/// <summary>
	/// The tap alone starts the level clock, which reads 117 three seconds later, and the same tap
	/// is used for jumps. The player only runs after the rightward swipe; without it he stays at
	/// -1.
	/// </summary>
	const string Run = "tap 600 240; swipe 100 240 300 240; ";

	/// <summary>
	/// From the start of a Run: the jump over the first gap, past the checkpoint and the star, and the jump over the second.
	/// </summary>
	const string Jumps = "wait 3.5; tap 600 240; wait 2; tap 600 240; ";

	[Fact]
	public void ALevelRunsFromTheTapToAWinWithStarsBestTimeCoinsAndTheNextLevel()
	{
		using (Play play = new Play()) {
			MenuTests.Saved(play, "");
			// Run, then 3 s later the clock shows 117 of its 120, and after that come the two
			// jumps and the finish. The win is recorded at 7 s.
			play.Run("wait 6; " + Level() + "show tips; " + Run + "wait 3; show time; wait 0.5; tap 600 240; wait 2; tap 600 240; wait 4; show check; " +
				"click Next; wait 3");
			Assert.Contains("tips [tips]", MenuTests.Shown(play.output, "show tips"));
			Assert.Contains("time \"117\"", MenuTests.Shown(play.output, "show time"));
			string check = MenuTests.Shown(play.output, "show check");
			foreach (string shown in new[] { "win [win]", "star_a_3 [star]", "time_text \"00:07\"", "coin_text \"+50\"", "Next *" })
				Assert.Contains(shown, check);
			Assert.DoesNotContain("Restart", check);
			Assert.Contains("-- scene Playing", play.After("click Next"));
			MyEnvironment environment = MyEnvironment.GetInstance();
			// Each level start costs a point: 10 to 9 at 1-1 and 9 to 8 at 1-2 after Next. Cash
			// 1050 is the starting 1000 plus the +50 shown.
			Assert.Equal(new[] { 7, 3, 3, 1050, 1, 2, 8 }, new[] { environment.getLevel("level_1_1").best_time, environment.getLevel("level_1_1").star,
				environment.Star, environment.Cash, environment.getLevel("level_1_2").have, environment.Lv, environment.Power });
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void AWinPastTheTargetTimeGivesNoTimeStarAndABetterWinAddsOnlyTheGain()
	{
		using (Play play = new Play()) {
			MenuTests.Saved(play, "");
			// The first attempt idles 121 s after the tap, so the clock is spent before the run
			// starts. The whole script runs at a 0.1 s step.
			play.Run("wait 6; " + Level() + "tap 600 240; wait 121; show time; swipe 100 240 300 240; " + Jumps + "wait 3; show check; click Quit; wait 2; " +
				Level() + Run + Jumps + "wait 3", "--step", "0.1");
			// Past its 120 s the clock shows 0, not a negative number.
			Assert.Contains("time \"0\"", MenuTests.Shown(play.output, "show time"));
			string check = MenuTests.Shown(play.output, "show check");
			Assert.Contains("star_a_2 [star]", check);
			Assert.DoesNotContain("star_a_3", check);
			Assert.Contains("coin_text \"+20\"", check);
			MyEnvironment environment = MyEnvironment.GetInstance();
			// The second, faster win raises 1-1 to 3 stars with a best of 8, but the total Star is
			// 3, not 2 + 3. Cash 1070 is 1000 + 20 + 50.
			Assert.Equal(new[] { 3, 3, 8, 1070 }, new[] { environment.Star, environment.getLevel("level_1_1").star,
				environment.getLevel("level_1_1").best_time, environment.Cash });
		}
	}

	[Fact]
	public void ADeathCostsALifeAndThePlayerComesBackAtTheCheckpoint()
	{
		using (Play play = new Play()) {
			MenuTests.Saved(play, "");
			// Without the second jump the player falls at the second gap, past the checkpoint. He
			// comes back near x -20 with one life gone.
			play.Run("wait 6; " + Level() + Run + "wait 3.5; tap 600 240; wait 4.2; show transition; wait 1; show game_page; show car");
			Assert.Contains("transition [black]", MenuTests.Shown(play.output, "show transition"));
			Assert.Contains("life \"2/3\"", play.After("show game_page"));
			float[] car = Car(play.output).Last();
			Assert.InRange(car[0], -21.5f, -18.5f);
			Assert.InRange(car[1], -0.1f, 0.1f);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void TheLastLifeLostOffersAReviveForCoinsOrDiamondsOrNothingThenGivingUpShowsTheFailedCheckout()
	{
		using (Play play = new Play()) {
			MenuTests.Saved(play, "cash=100;diamond=4");
			// Idling 14 s after the first jump loses the remaining lives. The first Revive spends
			// the 100 coins, since 4 diamonds are short of 5, and brings back one life.
			play.Run("wait 6; " + Level() + Run + "wait 3.5; tap 600 240; wait 14; show revive_page; click Revive; wait 0.5; show game_page; " +
				"wait 5; click Revive; wait 1; show revive_page; click GiveUp; wait 1; show check");
			Assert.Contains("GiveUp *", MenuTests.Shown(play.output, "show revive_page"));
			Assert.Contains("life \"1/3\"", MenuTests.Shown(play.output, "show game_page"));
			// Without 100 coins nor 5 diamonds Revive does nothing.
			Assert.Contains("Revive *", MenuTests.Shown(play.After("click Revive"), "show revive_page"));
			string check = play.After("show check");
			Assert.Contains("failed [failed]", check);
			Assert.Contains("Restart *", check);
			Assert.DoesNotContain("Next", check);
			Assert.DoesNotContain("star_a_", check);
			Assert.InRange(MyEnvironment.GetInstance().Cash, 10, 19);
			Assert.Equal(4, MyEnvironment.GetInstance().Diamond);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void ABoosterSpeedsThePlayerUpForItsSevenSeconds()
	{
		using (Play play = new Play()) {
			MenuTests.Saved(play, "");
			play.Run("wait 6; " + Level("click booster; click item1/buy_item; ") + "tap 600 240; click daoju; swipe 100 240 300 240; " +
				"wait 0.5; show car; wait 1; show car; swipe 300 300 300 100; wait 5.5; swipe 100 240 300 240; wait 0.5; show car; wait 0.5; show car");
			float[][] car = Car(play.output);
			// With the booster, x falls by 5.5 to 6.2 in the second between the first two shows.
			Assert.InRange(car[0][0] - car[1][0], 5.5f, 6.2f);
			// Stopped until the seven seconds are over, then half a second at his own speed.
			Assert.InRange(car[2][0] - car[3][0], 1.75f, 2.1f);
			// The one item bought went on the boost, leaving none.
			Assert.Equal(0, MyEnvironment.GetInstance().getItem(1).count);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void ABoosterIsUsedOncePerRunAndRestartGivesItBack()
	{
		using (Play play = new Play()) {
			MenuTests.Saved(play, "");
			play.Run("wait 6; " + Level("click booster; click item1/buy_item; click item1/buy_item; ") + "tap 600 240; click daoju; show game_page; " +
				"wait 7.5; swipe 100 240 300 240; wait 7; show UI/game_page; click Pause; click Restart; tap 600 240; show daoju");
			// The item button hides once used. Two were bought, so one is left, and Restart shows
			// the button again without giving the used one back.
			Assert.DoesNotContain("daoju", MenuTests.Shown(play.output, "show game_page"));
			Assert.Contains("life \"2/3\"", MenuTests.Shown(play.output, "show UI/game_page"));
			Assert.DoesNotContain("daoju", MenuTests.Shown(play.output, "show UI/game_page"));
			Assert.Contains("daoju [item_01] *", play.After("show daoju"));
			Assert.Equal(1, MyEnvironment.GetInstance().getItem(1).count);
		}
	}

	[Fact]
	public void TheShieldFollowsThePlayerAndGoesAfterItsFiveSeconds()
	{
		using (Play play = new Play()) {
			MenuTests.Saved(play, "");
			play.Run("wait 6; " + Level("click booster; click item2/buy_item; ") + "tap 600 240; click daoju; wait 1; show car; show shield(Clone); " +
				"wait 4.5; show shield(Clone)");
			// The shield clone sits where the player stands, unmoved without a swipe. 4.5 s later,
			// 5.5 after use, it prints no position and whosyourdaddy is false again.
			Assert.Contains("shield(Clone) at -1 0.01 0", MenuTests.Shown(play.output, "show shield(Clone)"));
			Assert.Contains("car at -1 0.01 0", play.output);
			Assert.DoesNotContain(" at ", play.After("show shield(Clone)"));
			Assert.False(GameController.instance.playerController.whosyourdaddy);
		}
	}

	[Fact]
	public void TheFreezeBoosterHoldsTheClockForItsFifteenSeconds()
	{
		using (Play play = new Play()) {
			MenuTests.Saved(play, "");
			play.Run("wait 6; " + Level("click booster; click item3/buy_item; ") + "tap 600 240; click daoju; wait 10; show time; wait 6; show game_page");
			// 10 s after use the clock still reads 120 and 16 s after use it reads 119, so it
			// stood for 15 s.
			Assert.Contains("time \"120\"", MenuTests.Shown(play.output, "show time"));
			Assert.Contains("time \"119\"", play.After("show game_page"));
		}
	}

	[Fact]
	public void PauseHoldsTheClockAndThePlayerOnceRestartStartsOverAndQuitGoesToTheLevelList()
	{
		using (Play play = new Play()) {
			MenuTests.Saved(play, "");
			// Paused past the star; a second Pause while paused does nothing.
			play.Run("wait 6; " + Level() + Run + "wait 3.5; tap 600 240; wait 1.5; click Pause; wait 3; show pause_page; show time; click Pause; " +
				"click Resume; wait 1; show game_page; click Pause; show car; wait 1; show car; click Restart; show; tap 600 240; wait 1; click Pause; " +
				"click Quit; wait 2");
			// Pause came 5 s into the run (3.5 + 1.5), so 115 holds through 3 s of pause, and one
			// second after Resume the clock reads 114.
			Assert.Contains("state \"Replay: Off\"", MenuTests.Shown(play.output, "show pause_page"));
			Assert.Contains("time \"115\"", MenuTests.Shown(play.output, "show time"));
			Assert.Contains("time \"114\"", MenuTests.Shown(play.output, "show game_page"));
			float[][] car = Car(play.output);
			// While paused, the player does not move during that second.
			Assert.Equal(car[0], car[1]);
			// The bare show after Restart prints the scene as at a fresh start: tips, a full 120
			// and the star.
			string restarted = MenuTests.Shown(play.output, "show\n");
			foreach (string shown in new[] { "tips [tips]", "time \"120\"", "Star *" })
				Assert.Contains(shown, restarted);
			Assert.Contains("-- scene GameList", play.After("click Quit"));
			// Quitting from pause leaves the time scale at 1.
			Assert.Equal(1f, Time.timeScale);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void WithReplayOnADeathPlaysItsLastSecondsBackThenThePlayerReturnsAndWithItOffAtOnce()
	{
		using (Play play = new Play()) {
			MenuTests.Saved(play, "");
			// Replay is switched on in settings first. With no jump the player dies about 7 s in
			// and the replay page plays it back. ReplayPause holds the replayed player still, and
			// 5 s after resuming he is back at -1, 0.01 with one life gone.
			play.Run("wait 6; click Settings_Button; click replay; click Settings_Quit; " + Level() + Run + "wait 7; show replay_page; show car; " +
				"click ReplayPause; wait 1; show car; click ReplayPause; wait 5; show car; show game_page; " +
				"click Pause; click ReplaySwitch; click Resume; " + Run + "wait 7.5; show car; show UI");
			Assert.Contains("ReplayClose *", MenuTests.Shown(play.output, "show replay_page"));
			float[][] car = Car(play.output);
			Assert.InRange(car[0][0], -16f, -2f);
			Assert.Equal(car[0], car[1]);
			Assert.Equal(new[] { -1f, 0.01f }, car[2]);
			Assert.Contains("life \"2/3\"", MenuTests.Shown(play.output, "show game_page"));
			// After ReplaySwitch on the pause page, the second death skips the replay page, and
			// 7.5 s in the player is already at an x between -8 and -1.
			Assert.DoesNotContain("ReplayClose", play.After("show UI"));
			Assert.Contains("life \"1/3\"", play.After("show UI"));
			Assert.InRange(car[3][0], -8f, -1f);
			// The switch made on the pause page is kept as the player's setting.
			Assert.False(MyEnvironment.GetInstance().Replay);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void TheTutorialHintsEachGestureInTurnCostsNoLifeAndEndsWithThreeStarsAndItsTips()
	{
		using (Play play = new Play()) {
			// No saved prefs, so the first level click leads into the Noviceguidance scene.
			play.Run("wait 6; click level; wait 1; tap 600 240; show gestures; swipe 100 240 300 240; show gestures; tap 600 240; wait 0.2; " +
				"show gestures; wait 6; show UI; wait 1; swipe 100 300 100 100; show gestures; swipe 100 240 300 240; wait 1.5; tap 600 240; wait 2; " +
				"tap 600 240; wait 5.5; show check; show end_tips; click end_tips/Next; wait 2");
			Assert.Contains("-- scene Noviceguidance", play.output);
			// Splits the output at each "show gestures" echo, drops the text before the first, and
			// keeps each block up to the next command line. The first bracketed word in each of
			// the first three blocks is the hint shown.
			string[] hints = Regex.Split(play.output, "> show gestures").Skip(1).Select(s => s.Split("\n> ")[0]).ToArray();
			Assert.Equal(new[] { "gesture_swipe", "gesture_tap", "gesture_down" }, hints.Take(3).Select(s => Regex.Match(s, @"\[(\w+)\]").Groups[1].Value));
			Assert.DoesNotContain("gesture", hints[3]);
			// A death in the tutorial blacks the screen but leaves all three lives.
			string died = MenuTests.Shown(play.output, "show UI");
			Assert.Contains("back_page [black]", died);
			Assert.Contains("life \"3/3\"", died);
			Assert.Contains("star_a_3 [star]", MenuTests.Shown(play.output, "show check"));
			Assert.Contains("end_tips [end_tips]", MenuTests.Shown(play.output, "show end_tips"));
			Assert.Contains("-- scene GameList", play.After("click end_tips/Next"));
			Assert.False(MyEnvironment.GetInstance().Freshman);
			Assert.Equal(1000, MyEnvironment.GetInstance().Cash);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void AnEndlessRunCountsItsMetresAndItsEndSetsTheRecord()
	{
		using (Play play = new Play()) {
			MenuTests.Saved(play, "scene_1:complete=1023");
			// Escape during the run, paused or not, does nothing.
			play.Run("wait 6; click endless; wait 2; click next; wait 2; " + Run + "wait 2; click Pause; key Escape; click Resume; key Escape; wait 1; " +
				"show meter; wait 18; click GiveUp; wait 1; show check");
			Assert.DoesNotContain("-- scene", play.After("click Pause"));
			// 12 m a few seconds into the run and 19 m at its end, which becomes the stored
			// record.
			Assert.Contains("meter \"12m\"", MenuTests.Shown(play.output, "show meter"));
			Assert.Equal(2, GameObject.Find("lv").transform.childCount);
			string check = play.After("show check");
			foreach (string shown in new[] { "win [win]", "time_label \"Meter\"", "time_text \"19m\"", "end_text \"New Record!!!\"" })
				Assert.Contains(shown, check);
			Assert.Equal(19, MyEnvironment.GetInstance().Endless_Meter);
			Assert.InRange(MyEnvironment.GetInstance().Cash, 1069, 1118);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void AnEndlessRunShortOfTheRecordFailsKeepsItAndQuitsToTheCharacterScreen()
	{
		using (Play play = new Play()) {
			MenuTests.Saved(play, "scene_1:complete=1023;endless_top_meter=500");
			// The saved 500 m record is out of reach, so giving up counts as a failure and the
			// record stays.
			play.Run("wait 6; click endless; wait 2; click next; wait 2; " + Run + "wait 21; click GiveUp; wait 1; show check; " +
				"click Quit; wait 2");
			string check = play.After("show check");
			Assert.Contains("failed [failed]", check);
			Assert.Contains("end_text \"Top record is 500m.\"", check);
			Assert.Equal(500, MyEnvironment.GetInstance().Endless_Meter);
			// Quitting an endless run returns to the character screen, whereas quitting a level
			// run returns to GameList.
			Assert.Contains("-- scene Character", play.After("click Quit"));
		}
	}

	[Fact]
	public void ALowDeviceHasNoEndlessNorTutorialAndPlaysPlayingLowWhereADeathCostsNoLifeAndAWinGoesStraightOn()
	{
		using (Play play = new Play()) {
			// A new player, scene 1 complete: no tutorial below Android 2.3, and no endless on a low device.
			play.Saved("scene_1:complete=1023;item01:count=1");
			play.Run("wait 6; click DateAwardPage_Quit; click endless; show endless_tips; click Tips_Ok; click level; wait 2; click gogogo; wait 2; " + Run +
				"wait 6; show car; show UI; click daoju; wait 0.5; show car; wait 1; show car; click Pause; click Restart; tap 600 240; show UI; " +
				"swipe 100 240 300 240; " + Jumps + "wait 2", "--device", "low");
			Assert.Contains("Promote your device", play.After("show endless_tips"));
			Assert.Contains("-- scene GameList", play.After("click level"));
			Assert.Contains("-- scene Playing_low", play.After("click gogogo"));
			float[][] car = Car(play.output);
			// After the death the player is already back near the start, under a black fade, with
			// no life counter shown.
			Assert.InRange(car[0][0], -5f, -1f);
			string died = MenuTests.Shown(play.output, "show UI");
			Assert.Contains("fade [black]", died);
			Assert.DoesNotContain("life", died);
			// The Boots: 5.7 a second.
			Assert.InRange(car[1][0] - car[2][0], 5.5f, 6.2f);
			Assert.DoesNotContain("tips", play.After("click Restart"));
			string won = play.After("swipe 100 240 300 240");
			// The win goes straight on: an ad call and another Playing_low load follow it.
			Assert.Contains("[android] showAds()", won);
			Assert.Contains("-- scene Playing_low", won);
			Assert.Equal(3, MyEnvironment.GetInstance().getLevel("level_1_1").star);
			Assert.Empty(Engine.Errors);
			play.Run("wait 6; click DateAwardPage_Quit; click endless; wait 4");
			Assert.Contains("-- scene Character", play.After("click endless"));
		}
	}
}

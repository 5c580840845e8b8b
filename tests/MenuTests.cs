/*
 * Drives the game's menu screens end to end through Play, which launches the game on a
 * ';'-separated command script, echoes each command as "> command" and captures the printout.
 * After each run, a test cuts sections out of that printout with Shown (the first matching
 * command) or Play.After (the last one), reads state from the MyEnvironment singleton, and expects
 * Engine.Errors to be empty. Saved writes the prefs file before a Run, so it only affects the runs
 * that come after it. A second Run on the same Play is a restart on the same prefs file, which is
 * how the tests check that choices persist.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Privedex.Constant;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void LaunchShowsATipThenMain()
	{
		using (Play play = new Play()) {
			play.Run("show; wait 6; show");
			// Shown(..., "show") takes the first bare "show" section. The regex pulls the quoted
			// text after "tip", and Groups[1].Value is empty if nothing matches.
			string tip = Regex.Match(Shown(play.output, "show"), "tip \"(.+)\"").Groups[1].Value;
			// Enumerable.Range(1, 9) yields indices 1 through 9, so the tip must be one of those
			// nine.
			Assert.Contains(tip, Enumerable.Range(1, 9).Select(i => MyEnvironment.GetInstance().getTips(i).text));
			// After uses the last "> show", so this checks the screen printed after "wait 6".
			Assert.Contains("scene Main", play.After("show"));
		}
	}

	/// <summary>
	/// What the first such command in the output printed, up to the next command.
	/// </summary>
	public static string Shown(string output, string command)
	{
		// "> " + command also matches longer commands that start with the same text. If none is
		// echoed, IndexOf gives -1 and Substring throws.
		string after = output.Substring(output.IndexOf("> " + command));
		// "\n> " marks where the next echoed command begins. For "> show\ntip \"x\"\n> wait 6",
		// the result is "> show\ntip \"x\"", including the command's own line.
		int next = after.IndexOf("\n> ");
		return next < 0 ? after : after.Substring(0, next);
	}

	/// <summary>
	/// A returning player past the tutorial, with what else the test saves.
	/// </summary>
	internal static void Saved(Play play, string prefs)
	{
		// Every save written here starts with Novice=yes. An empty prefs string still leaves that
		// one entry.
		play.Saved("Novice=yes;" + prefs);
	}

	internal static string Day(DateTime d)
	{
		// Month and day are plain integers with no padding, so month 3 gives
		// "server_time_month=3".
		return "server_time_year=" + d.Year + ";server_time_month=" + d.Month + ";server_time_day=" + d.Day;
	}

	[Fact]
	public void SettingsToggleSoundAndReplayAndKeepThem()
	{
		using (Play play = new Play()) {
			// The toggles happen in the first run. The second Run is a restart, so the OFF/ON
			// states read back come from the saved prefs.
			play.Run("wait 6; click Settings_Button; click voice; click replay; click Settings_Quit");
			play.Run("wait 6; click Settings_Button; show SettingsPage");
			// The escaped \* matches a literal asterisk printed after the element name.
			Assert.Matches("voice \\*\\s+state \"OFF\"", play.After("show SettingsPage"));
			Assert.Matches("replay \\*\\s+state \"ON\"", play.After("show SettingsPage"));
			Assert.False(MyEnvironment.GetInstance().Voice);
			Assert.True(MyEnvironment.GetInstance().Replay);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void DailyRewardGivesTodaysCoinsOncePerDay()
	{
		using (Play play = new Play()) {
			play.Run("wait 6; click get_daily_reward; show Title");
			Assert.Contains("cash \"1150\"", play.After("show Title"));
			// The second run is a restart on the same prefs. The claim button must be gone, and
			// Cash must still be 1150 rather than paid twice.
			play.Run("wait 6; show DateAwardPage");
			Assert.DoesNotContain("get_daily_reward", play.After("show DateAwardPage"));
			Assert.Equal(1150, MyEnvironment.GetInstance().Cash);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void AchievementsListTheirProgressAndPayAClaim()
	{
		using (Play play = new Play()) {
			play.Run("wait 6; show award_remind");
			// On fresh prefs, the achievement badge prints no count.
			Assert.DoesNotContain("num", play.After("show award_remind"));
			// This save is only read by the next Run, which restarts with achievement04 already
			// complete.
			Saved(play, "achievement04:complete=1");
			play.Run("wait 6; click DateAwardPage_Quit; show award_remind; click Achievement; show award_remind; show AchievementPage; " +
				"click 04/receive; show award_remind; show 04");
			// Splitting on the command echo leaves the text before the first show at index 0.
			// Indexes 1 to 3 are the three badge printouts in script order, each cut at the next
			// "\n> ".
			string[] badge = play.output.Split("> show award_remind").Select(b => b.Split("\n> ")[0]).ToArray();
			Assert.Contains("num \"1\"", badge[1]);
			Assert.Contains("num \"1\"", badge[2]);
			Assert.DoesNotContain("num", badge[3]);
			string list = Shown(play.output, "show AchievementPage");
			Assert.Contains("id \"Complete tutorial\"", list);
			Assert.Contains("progress_text \"0 / 1\"", list);
			Assert.Contains("id \"Addictive\"", list);
			Assert.Contains("complete []", play.After("show 04"));
			Assert.Equal(20, MyEnvironment.GetInstance().Diamond);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void LimitedOfferSellsItsCharacterForFiftyDiamondsToAPlayerWithMore()
	{
		using (Play play = new Play()) {
			// With exactly 50 diamonds, the purchase is refused and the shop opens on its diamond
			// page. The character stays unowned and the diamonds are untouched.
			Saved(play, "star_num=11;diamond=50");
			play.Run("wait 6; click DateAwardPage_Quit; click Purchase_Button; click purchase_buy; show Shop");
			Assert.Contains("shop_buy_diamond", play.After("show Shop"));
			Assert.Equal(0, MyEnvironment.GetInstance().getCharactor(3).have);
			Assert.Equal(50, MyEnvironment.GetInstance().Diamond);
			// With 51 diamonds the same script succeeds and leaves 51 - 50 = 1.
			Saved(play, "star_num=11;diamond=51");
			play.Run("wait 6; click DateAwardPage_Quit; click Purchase_Button; show PurchasePage; click purchase_buy; show purchase_finish");
			Assert.Contains("LimitedOffer_Open {hours=0}", play.output);
			Assert.Contains("purchase_finish_ok", play.After("show purchase_finish"));
			Assert.Equal(1, MyEnvironment.GetInstance().getCharactor(3).have);
			Assert.Equal(1, MyEnvironment.GetInstance().Diamond);
			Assert.Empty(Engine.Errors);
		}
	}

	static string Offer(DateTime start)
	{
		// Splits the offer's start moment into six separate prefs fields and adds star_num=11.
		return "star_num=11;purchase_year=" + start.Year + ";purchase_month=" + start.Month + ";purchase_day=" + start.Day +
			";purchase_hour=" + start.Hour + ";purchase_minute=" + start.Minute + ";purchase_second=" + start.Second;
	}

	[Fact]
	public void OfferCountsDownPastADayAndEndsAfterTwo()
	{
		using (Play play = new Play()) {
			// The start is 25h01m back. The test expects the label to read 22 hours and some
			// minutes, which matches a 48-hour window: 48:00 - 25:01 = 22:59.
			Saved(play, Offer(DateTime.Now.AddHours(-25).AddMinutes(-1)));
			play.Run("wait 6; show UI");
			Assert.Contains("Purchase_Button \"22:", play.After("show UI"));
			// Three days back is past the two-day end, so the button is not printed at all.
			Saved(play, Offer(DateTime.Now.AddDays(-3)));
			play.Run("wait 6; show UI");
			Assert.DoesNotContain("Purchase_Button", play.After("show UI"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void ShopOpensOnItsTabSwitchesTabsAndSellsEnergyAndCoins()
	{
		using (Play play = new Play()) {
			Saved(play, "diamond=35;power=4");
			play.Run("wait 6; click level; wait 4; click shop_open_power; show power_page; show cash_page; click shop_buy_power; click tabs/cash; " +
				"show Shop; click shop_buy_coin; click shop_quit; show Title");
			// The shop opened from the energy button shows the power page's buy button, not the
			// coin one.
			Assert.Contains("shop_buy_power", Shown(play.output, "show power_page"));
			Assert.DoesNotContain("shop_buy_coin", Shown(play.output, "show cash_page"));
			Assert.Contains("shop_buy_coin", Shown(play.output, "show Shop"));
			Assert.DoesNotContain("shop_buy_power", Shown(play.output, "show Shop"));
			// Starting from 35 diamonds and 4 power, the two purchases leave 5 diamonds, 2000 cash
			// and full 10/10 power.
			Assert.Contains("cash \"2000\"", play.After("show Title"));
			Assert.Contains("diamond \"5\"", play.After("show Title"));
			Assert.Contains("power \"10/10\"", play.After("show Title"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void LevelListBuysALevelSnapsAfterADragAndPlaysIt()
	{
		using (Play play = new Play()) {
			Saved(play, "");
			// After the first drag, the list settles at -800 (the regex on the next line checks
			// this). The second, shorter drag leaves it at -800.
			play.Run("wait 6; click level; wait 4; drag scene1 -500 0; drag scene1 -300 0; click lv_02/locked; show buy_scene_dialog; click buy_scene_yes; " +
				"click lv_02/gogogo; wait 4");
			Assert.Matches("scene1 at -800 0 0\\s+> drag scene1 -300 0\\s+scene1 at -800 0 0", play.output);
			Assert.Contains("unlock \"Unlock 1 - 2\"", play.After("show buy_scene_dialog"));
			Assert.Contains("-- scene Character", play.After("click lv_02/gogogo"));
			// Unlocking level 2 leaves 5 diamonds. The level is owned and selected as Lv 2 before
			// the scene changes to Character.
			Assert.Equal(5, MyEnvironment.GetInstance().Diamond);
			Assert.Equal(1, MyEnvironment.GetInstance().getLevel(2, 1).have);
			Assert.Equal(2, MyEnvironment.GetInstance().Lv);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void CharacterScreenBuysACharacterAnOutfitAndABoosterThenRuns()
	{
		using (Play play = new Play()) {
			// The character, the outfit costing 8000 and the booster together take 20000 down to
			// 5500.
			Saved(play, "cash=20000");
			play.Run("wait 6; click level; wait 4; click gogogo; wait 4; click character2/buy_chararcter; click fast_buy_yes; " +
				"click tabs/Cloth; show character_page; click tabs/Item; click tabs/Cloth; show cloth2; click cloth2/buy_cloth; click fast_buy_yes; " +
				"click booster; click item1/buy_item; show UI_Character; click next; wait 4");
			Assert.DoesNotContain("character2", Shown(play.output, "show character_page"));
			Assert.Contains("cost \"8000\"", Shown(play.output, "show cloth2"));
			string shown = Shown(play.output, "show UI_Character");
			Assert.Contains("shuliang \"1\"", shown);
			Assert.Contains("icon [item_01]", shown);
			Assert.Contains("cash \"5500\"", shown);
			Assert.Contains("-- scene Playing", play.After("click next"));
			MyEnvironment environment = MyEnvironment.GetInstance();
			// Checks in order: the selected character, the selected outfit, ownership of character
			// 2, and ownership of outfit 2 of character 2.
			Assert.Equal(new[] { 2, 2, 1, 1 }, new[] { environment.Character, environment.Cloth, environment.getCharactor(2).have,
				environment.getCloth(2, 2).have });
			Assert.Equal(9, environment.Power);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void EscapeClosesTheTopOverlayThenAsksToExitOrGoesBack()
	{
		using (Play play = new Play()) {
			// The first Escape removes the daily reward page while Settings stays open. The second
			// closes Settings, the third opens the exit panel, NO closes it, and YES quits.
			play.Run("wait 6; click Settings_Button; key Escape; show DateAwardPage; show SettingsPage; key Escape; show SettingsPage; key Escape; " +
				"show Exitpanel; click Exit_NO_button; show Exitpanel; key Escape; click Exit_YES_button; show");
			Assert.DoesNotContain("get_daily_reward", Shown(play.output, "show DateAwardPage"));
			Assert.Contains("voice", Shown(play.output, "show SettingsPage"));
			// Shown over After picks the last SettingsPage printout, taken after the second
			// Escape.
			Assert.DoesNotContain("voice", Shown(play.After("show SettingsPage"), "show SettingsPage"));
			Assert.Contains("Exit_NO_button", Shown(play.output, "show Exitpanel"));
			Assert.DoesNotContain("Exit_NO_button", Shown(play.After("show Exitpanel"), "show Exitpanel"));
			Assert.True(Engine.quit);
			Saved(play, "");
			// This restart checks Escape on scene overlays: it closes the shop, then the quick-buy
			// dialog. After that it steps back from Character to GameList and then to Main.
			play.Run("wait 6; click level; wait 4; click shop_open_cash; key Escape; show Shop; click gogogo; wait 4; click character3/buy_chararcter; " +
				"key Escape; show fastbuy; key Escape; wait 4; key Escape; wait 4");
			Assert.DoesNotContain("shop_quit", Shown(play.output, "show Shop"));
			Assert.DoesNotContain("fast_buy_yes", Shown(play.output, "show fastbuy"));
			// [\s\S]* spans line breaks, so the GameList scene only has to appear somewhere before
			// the Escape that leads to Main.
			Assert.Matches("scene GameList[\\s\\S]*> key Escape\\s+-- scene Main", play.After("show fastbuy"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void OlderScreensShopDialogSwitchesTabsAndTheirGamesLoad()
	{
		using (Play play = new Play()) {
			play.Run("wait 6; click Shop_Button; click Shop_Pages_Call_Page_Diamond_Button; show Shop_Dialog; click Shop_Close_Button; show Shop_Dialog; " +
				"click Game_Button; wait 2; show", "--old");
			string dialog = Shown(play.output, "show Shop_Dialog");
			Assert.Contains("Shop_Pages_Call_Page_Cash_Button [shop_page_item_off]", dialog);
			Assert.Contains("Shop_Pages_Call_Page_Diamond_Button [shop_page_item_on]", dialog);
			// The second Shown_Dialog printout comes after the close click, so the dialog's close
			// button must be absent.
			Assert.DoesNotContain("Shop_Close_Button", Shown(play.After("show Shop_Dialog"), "show Shop_Dialog"));
			Assert.Contains("lv01_Button", play.After("show"));
			play.Run("wait 6; click Game2_Button; wait 4", "--old");
			Assert.Contains("-- scene Endless", play.output);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void TooLittleMoneyIsRefusedAndTheShopOpensOnWhatIsShort()
	{
		using (Play play = new Play()) {
			// With 4 diamonds and 100 cash, each purchase in the script is refused. Each refusal
			// opens the shop on the currency that falls short.
			Saved(play, "diamond=4;cash=100");
			play.Run("wait 6; click level; wait 4; click lv_02/locked; click buy_scene_yes; show Shop; click lv_02/gogogo; click tabs/cash; " +
				"click shop_buy_coin; show diamond_page; click shop_quit; click gogogo; wait 4; click booster; click item1/buy_item; show Shop");
			Assert.Contains("shop_buy_diamond", Shown(play.output, "show Shop"));
			// Playing a level that is still locked must not print any scene change.
			Assert.DoesNotContain("-- scene", Shown(play.output, "click lv_02/gogogo"));
			Assert.Contains("shop_buy_diamond", Shown(play.output, "show diamond_page"));
			Assert.Contains("shop_buy_coin", play.After("show Shop"));
			MyEnvironment environment = MyEnvironment.GetInstance();
			// Checks that nothing changed: level 2 unowned, no booster items, and diamonds and
			// cash unchanged.
			Assert.Equal(new[] { 0, 0, 4, 100 }, new[] { environment.getLevel(2, 1).have, environment.getItem(1).count, environment.Diamond,
				environment.Cash });
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void RankDialogListsTheTenRowsAndThePlayersRecordAndPlace()
	{
		using (Play play = new Play()) {
			// With a saved best of 600m, the player's own row in the rank list shows place 3.
			Saved(play, "scene_1:complete=1023;endless_top_meter=600");
			play.Run("wait 6; click endless; wait 2; click next; wait 2; tap 600 240; swipe 100 240 300 240; wait 21; click GiveUp; wait 1; show UI; " +
				"click Rank_Button; show Rank_Dialog; click Rank_Quit; show UI; click Rank_Button; key Escape; show UI; key Escape; wait 2");
			// The first UI printout, right after giving up, has no rank dialog open.
			Assert.DoesNotContain("Rank_Quit", Shown(play.output, "show UI"));
			string rank = Shown(play.output, "show Rank_Dialog");
			Assert.Matches("num \"1\"\\s+time \"64\"\\s+meter \"1000m\"", rank);
			// The tenth fixed row is followed directly by the player's own place and record.
			Assert.Matches("num \"10\"\\s+time \"782\"\\s+meter \"55m\"\\s+num \"3\"\\s+meter \"600m\"", rank);
			Assert.DoesNotContain("Rank_Quit", Shown(play.After("click Rank_Quit"), "show UI"));
			// After takes the last Rank_Button click, which is followed by Escape, so this UI
			// printout shows the dialog closed by that key.
			string escaped = Shown(play.After("click Rank_Button"), "show UI");
			Assert.DoesNotContain("Rank_Quit", escaped);
			Assert.Contains("Rank_Button", escaped);
			// Escape with the dialog closed leaves the checkout for Main.
			Assert.Contains("-- scene Main", play.After("show UI"));
			Assert.Empty(Engine.Errors);
		}
	}
}

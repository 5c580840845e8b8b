using Privedex.Constant;
using UnityEngine;
using Xunit;

/// <summary>
/// Device, store and analytics: the screens' calls and events reach the Android stand-in, the store's
/// answer reaches the player's purse, and a low-end device is told from a high-end one.
/// </summary>
public class DeviceTests
{
	[Fact]
	public void AdsViewsAndLoggedEventsReachTheActivity()
	{
		using (Play play = new Play()) {
			// One script walks the daily reward, settings, more games and the exit prompt, and
			// each assert below looks at the output from its own step on.
			play.Run("wait 6; click get_daily_reward; click Settings_Button; click notification; click Settings_Quit; click MoreGame; " +
				"key Escape; key Escape; click Exit_NO_button");
			Assert.Contains("[android] showAds()", play.output);
			Assert.Contains("[flurry] DailyBonus_Open {continue_days=1}", play.output);
			Assert.Contains("[flurry] Coins_Out {from=DailyBonus, coins=150}", play.After("click get_daily_reward"));
			Assert.Contains("[android] showFeatureview()", play.After("click Settings_Button"));
			Assert.Contains("[android] notification(true)", play.After("click notification"));
			Assert.Contains("[android] hideFeatureview()", play.After("click Settings_Quit"));
			Assert.Contains("[android] moreGame()", play.After("click MoreGame"));
			Assert.Contains("[android] showExitAds()", play.After("key Escape"));
			Assert.Contains("[android] hideExitAds()", play.After("click Exit_NO_button"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void AnUnpaidDiamondPackAddsNothing()
	{
		using (Play play = new Play()) {
			MenuTests.Saved(play, "");
			play.Run("wait 6; click level; wait 4; click shop_open_diamond; click shop_buy_diamond");
			Assert.Contains("[android] purchase(1)", play.After("click shop_buy_diamond"));
			// purchase(1) goes out, but with paid left false nothing comes back and the 10
			// diamonds stay as they were.
			Assert.Equal(10, MyEnvironment.GetInstance().Diamond);
		}
	}

	[Fact]
	public void APaidStoreSendsThePacksDiamondsAndTheEnergyLimit()
	{
		using (Play play = new Play()) {
			// Set before the run so that the purchases below are answered.
			AndroidActivity.paid = true;
			MenuTests.Saved(play, "");
			play.Run("wait 6; click level; wait 4; click shop_open_diamond; click diamond3/shop_buy_diamond; click tabs/power; click shop_buy_max_power");
			Assert.Contains("[android] purchase(3)", play.output);
			Assert.Contains("[flurry] EnergyLimit_Purchased {days=0, max_power=15}", play.After("click shop_buy_max_power"));
			Assert.Equal(130, MyEnvironment.GetInstance().Diamond);
			Assert.Equal(15, MyEnvironment.GetInstance().Max_power);
		}
	}

	[Fact]
	public void ALevelRunLogsItsFirstOpenAndRestartsUnderItsLevel()
	{
		using (Play play = new Play()) {
			MenuTests.Saved(play, "");
			play.Run("wait 6; click level; wait 4; click gogogo; wait 4; click next; wait 4; tap 100 100; wait 1; click Pause; click Restart");
			Assert.Contains("[flurry] Level_Play_First {level=1}", play.output);
			Assert.DoesNotContain("Endless_Play_First", play.output);
			// Restart logs a replay under the same level 1.
			Assert.Contains("[flurry] Level_Play_Replay {level=1}", play.After("click Restart"));
		}
	}
}

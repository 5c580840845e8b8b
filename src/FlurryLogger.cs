/*
 * Sends each analytics event as one FlurryAgent logEvent call: every method builds a new
 * dictionary from its own arguments, keyed by the parameter names, and passes it with an event
 * name equal to the method name. Numeric arguments become text by string concatenation, so days 5
 * and level 3 go out as "5" and "3". Nothing is kept between calls and the calls need no order;
 * callers reach the one instance through FlurryLogger.Instance, which Singleton creates on first
 * use.
 */
using System.Collections.Generic;
using Jalrinor.Cs;

/// <summary>
/// The game's analytics events. Each sends its event to Flurry through FlurryAgent, with its values
/// as named parameters; -1 for a level means endless mode.
/// </summary>
public class FlurryLogger : Singleton<FlurryLogger> {

	public void Achievement_Complete(int days, string achievement){
		FlurryAgent.Instance.logEvent("Achievement_Complete", new Dictionary<string, string>{ {"days", ""+days}, {"achievement", achievement} });
	}

	/// <summary>
	/// booster and times are sent as the caller's numbers; nothing here maps booster to a name.
	/// </summary>
	public void Booster_Use(int days, int booster, int times){
		FlurryAgent.Instance.logEvent("Booster_Use", new Dictionary<string, string>{ {"days", ""+days}, {"booster", ""+booster}, {"times", ""+times} });
	}

	/// <summary>
	/// from is passed through as text unchanged, so the caller decides how sources are labelled.
	/// </summary>
	public void Bucks_Out(string from, int bucks){
		FlurryAgent.Instance.logEvent("Bucks_Out", new Dictionary<string, string>{ {"from", from}, {"bucks", ""+bucks} });
	}

	public void Coins_Out(string from, int coins){
		FlurryAgent.Instance.logEvent("Coins_Out", new Dictionary<string, string>{ {"from", from}, {"coins", ""+coins} });
	}

	public void Char_Purchase(int days, string character){
		FlurryAgent.Instance.logEvent("Char_Purchase", new Dictionary<string, string>{ {"days", ""+days}, {"character", character} });
	}

	public void Cloth_Purchase(int days, string cloth){
		FlurryAgent.Instance.logEvent("Cloth_Purchase", new Dictionary<string, string>{ {"days", ""+days}, {"cloth", cloth} });
	}

	public void DailyBonus_Open(int continue_days){
		FlurryAgent.Instance.logEvent("DailyBonus_Open", new Dictionary<string, string>{ {"continue_days", ""+continue_days} });
	}

	/// <summary>
	/// dollar is a float and goes through the same concatenation, so it is sent in default float
	/// formatting.
	/// </summary>
	public void Dollar_Recharge(float dollar, string item){
		FlurryAgent.Instance.logEvent("Dollar_Recharge", new Dictionary<string, string>{ {"dollar", ""+dollar}, {"item", item} });
	}

	public void Endless_Play_First(int days){
		FlurryAgent.Instance.logEvent("Endless_Play_First", new Dictionary<string, string>{ {"days", ""+days} });
	}

	public void Endless_Play_Meter(int days, int meter){
		FlurryAgent.Instance.logEvent("Endless_Play_Meter", new Dictionary<string, string>{ {"days", ""+days}, {"meter", ""+meter} });
	}

	public void EnergyLimit_Purchased(int days, int max_power){
		FlurryAgent.Instance.logEvent("EnergyLimit_Purchased", new Dictionary<string, string>{ {"days", ""+days}, {"max_power", ""+max_power} });
	}

	/// <summary>
	/// Unlike every other days parameter here, days is already a string and goes into the
	/// dictionary unchanged.
	/// </summary>
	public void Energy_Purchased(string days){
		FlurryAgent.Instance.logEvent("Energy_Purchased", new Dictionary<string, string>{ {"days", days} });
	}

	public void Level_Complete_First(int level){
		FlurryAgent.Instance.logEvent("Level_Complete_First", new Dictionary<string, string>{ {"level", ""+level} });
	}

	public void Level_Play_First(int level){
		FlurryAgent.Instance.logEvent("Level_Play_First", new Dictionary<string, string>{ {"level", ""+level} });
	}

	/// <summary>
	/// Level_Play_First and Level_Play_Replay send the same single level parameter; only the event
	/// name tells them apart.
	/// </summary>
	public void Level_Play_Replay(int level){
		FlurryAgent.Instance.logEvent("Level_Play_Replay", new Dictionary<string, string>{ {"level", ""+level} });
	}

	public void Level_Revive(int level){
		FlurryAgent.Instance.logEvent("Level_Revive", new Dictionary<string, string>{ {"level", ""+level} });
	}

	public void Level_Time(int days, int level, int time){
		FlurryAgent.Instance.logEvent("Level_Time", new Dictionary<string, string>{ {"days", ""+days}, {"level", ""+level}, {"time", ""+time} });
	}

	public void Level_Unlock(int days, int level){
		FlurryAgent.Instance.logEvent("Level_Unlock", new Dictionary<string, string>{ {"days", ""+days}, {"level", ""+level} });
	}

	public void LimitedOffer_Open(int hours){
		FlurryAgent.Instance.logEvent("LimitedOffer_Open", new Dictionary<string, string>{ {"hours", ""+hours} });
	}

	public void LimitedOffer_Purchase(int bucks, int hours){
		FlurryAgent.Instance.logEvent("LimitedOffer_Purchase", new Dictionary<string, string>{ {"bucks", ""+bucks}, {"hours", ""+hours} });
	}

	/// <summary>
	/// from is sent as given, the same way as in Bucks_Out and Coins_Out.
	/// </summary>
	public void Shop_Open(string from){
		FlurryAgent.Instance.logEvent("Shop_Open", new Dictionary<string, string>{ {"from", from} });
	}
}

using System.Collections.Generic;

/// <summary>
/// The economy's events: what was spent or bought, on which game day and at which level reached,
/// each sent to Flurry through FlurryAgent with its values as named parameters.
/// </summary>
public static class PrivedexFlurry {

	public static void Bucks_Consume(int days, int level, string item, int bucks){
		FlurryAgent.Instance.logEvent("Bucks_Consume", new Dictionary<string, string>{ {"days", ""+days}, {"level", ""+level}, {"item", item}, {"bucks", ""+bucks} });
	}

	public static void Coins_Consume(int days, int level, string item, int coins){
		FlurryAgent.Instance.logEvent("Coins_Consume", new Dictionary<string, string>{ {"days", ""+days}, {"level", ""+level}, {"item", item}, {"coins", ""+coins} });
	}

	public static void Bucks_Purchased(int days, int level, string bucks, float dollar){
		FlurryAgent.Instance.logEvent("Bucks_Purchased", new Dictionary<string, string>{ {"days", ""+days}, {"level", ""+level}, {"bucks", bucks}, {"dollar", ""+dollar} });
	}

	public static void Coins_Purchased(int days, int level, string coins, int bucks){
		FlurryAgent.Instance.logEvent("Coins_Purchased", new Dictionary<string, string>{ {"days", ""+days}, {"level", ""+level}, {"coins", coins}, {"bucks", ""+bucks} });
	}
}

using UnityEngine;
using Privedex.Constant;

/// <summary>
/// The screens' calls to the Android activity, each made through Platform. The object named
/// "testAndroid" receives the store's answer to purchase; it is made on the first purchase and kept
/// across scene loads.
/// </summary>
public class testAndroid : MonoBehaviour {

	public static void showAds(){
		Platform.ShowAds();
	}

	public static void hideAds(){
		Platform.HideAds();
	}

	public static bool isAdsShowing(){
		return Platform.IsFullScreenSmallIsShowing();
	}

	public static void showExitview(){
		Platform.ShowExitAds();
	}

	public static void hideExitview(){
		Platform.HideExitAds();
	}

	public static void showFeatureview(){
		Platform.ShowFeatureview();
	}

	public static void hideFeatureview(){
		Platform.HideFeatureview();
	}

	//yyyymmdd, negative when unknown
	public static int getServerTime(){
		return Platform.GetServerTime();
	}

	public static void MoreGame(){
		Platform.MoreGame();
	}

	public static void Notification(bool on){
		Platform.Notification(on);
	}

	//0 the energy limit, 1-6 the diamond packs
	public static void purchase(int num){
		if(GameObject.Find("testAndroid") == null){
			GameObject go = new GameObject("testAndroid");
			go.AddComponent<testAndroid>();
			DontDestroyOnLoad(go);
		}
		Platform.Purchase(num);
	}

	//the store's answer: "<num>,1" paid, "<num>,0" not paid
	public void onPurchase(string result){
		string[] r = result.Split(',');
		if(r[1] != "1"){
			return;
		}
		int num = int.Parse(r[0]);
		MyEnvironment environment = MyEnvironment.GetInstance();
		if(num == 0){
			environment.buyMaxPower();
		}else{
			environment.buyDiamond(environment.getBuck(num));
		}
	}
}

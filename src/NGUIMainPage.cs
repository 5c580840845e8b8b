/*
 * Drives the main menu. Awake hides the sub-pages and caches the shop tabs, then reads the server
 * date to update the saved daily login streak and opens the daily reward page while today's reward
 * is unclaimed. ButtonClick routes each UI button by its object name: it opens or closes pages,
 * starts scenes through the Loading scene, or passes purchases to the shop items and NGUIPurchase.
 * Update ticks the limited-offer countdown while PurchasePage exists. On Escape it closes the
 * topmost open panel, and shows the exit prompt only when no panel is open. p counts achievement
 * rewards waiting behind the badge.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.UI;
using Jalrinor.Scenes;
using System;
using Privedex.Constant;

public class NGUIMainPage : UIButtonListenner
{
	public GameObject AchievementPage;
	public GameObject SettingsPage;
	public GameObject DateAwardPage;
	public NGUIPurchase PurchasePage;
	
	private SceneManager sceneManager;
	private MyEnvironment environment;

	public FileUtils data;
	public bool first_got;
	public int daily_days;

	public int p;
	
	public GameObject award_remind;
	
	public GameObject Credit;
	public GameObject Hlep;
	
	public UILabel award_remind_text;
	public UILabel daily_text;
	
	private string first_key;

	public GameObject endless_tips;
	
	public GameObject purchase_finish;
	public UILabel time;

	public GameObject hongdian;
	
	public GameObject Exitpanel;
	/// <summary>
	/// Shows the exit prompt and the native exit view together; hideExitpanel reverses both.
	/// </summary>
	void showExitpanel() 
	{  
	  Exitpanel.SetActiveRecursively(true);
	  
	  testAndroid.showExitview();
	}
	void hideExitpanel()
	{
	  Exitpanel.SetActiveRecursively(false);
	  
	  testAndroid.hideExitview();
	}
	
	/// <summary>
	/// Marks today's reward as taken: writing today's first_key makes a later Awake on the same day
	/// find the key and keep the reward page closed.
	/// </summary>
	public void GetDaily(){
		first_got=false;
		
		data.WriteFile(first_key,false);
	}
	
	/// <summary>
	/// Each call adds one pending reward to the badge and shows the badge if hidden;
	/// Award_Remind_sub hides it once the count falls back to 0.
	/// </summary>
	public void Award_Remind_add(){
		p++;
		if(!award_remind.active){
			award_remind.SetActiveRecursively(true);
		}
		award_remind_text.text=string.Empty+p;
	}
	
	public void Award_Remind_sub(){
		p--;
		if(p==0){
			award_remind.SetActiveRecursively(false);
		}else{
			award_remind_text.text=string.Empty+p;
		}
	}
	
	/// <summary>
	/// Picks the shop tabs by a substring of their names. GetComponentsInChildren skips inactive
	/// children by default, so this must run while shop is still active, as Awake does before
	/// hiding it.
	/// </summary>
	private void find(){
		ShopOpen[] shops=shop.GetComponentsInChildren<ShopOpen>();
		foreach(ShopOpen o in shops){
			if(o.name.Contains("diamond")){
				diamond=o;
			}
			if(o.name.Contains("cash")){
				cash=o;
			}
			if(o.name.Contains("power")){
				power=o;
			}
		}
	}
	
	/// <summary>
	/// Activates each node on the way down, then stops at a reward item after showing it, or at a
	/// toggle, without descending into either.
	/// </summary>
	void DateAwardnotify(Transform t) {
		NGUIDateRewardItem item = t.GetComponent<NGUIDateRewardItem>();
		t.gameObject.active=true;
        if (item) {
			item.show();
            return;
        } else if(t.GetComponent<NGUIToggle>()){
			return;
		}
        for (int i=0;i<t.GetChildCount();i++) {
            DateAwardnotify(t.GetChild(i));
        }
		
    }
	
	private void DailyBonusOpen(){
		DateAwardnotify(DateAwardPage.transform);
		
		Jalrinor.Cs.Singleton<FlurryLogger>.Instance.DailyBonus_Open(daily_days);
	}
	
	public override void Awake ()
	{
		base.Awake ();
		
		data=FileUtils.getInstance();
		
		sceneManager=SceneManager.GetInstance();
		environment=MyEnvironment.GetInstance();
		
		hideExitpanel();
		
		AchievementPage.SetActiveRecursively(false);
		SettingsPage.SetActiveRecursively(false);
		
		find();
		shop.gameObject.SetActiveRecursively(false);
		Credit.SetActiveRecursively(false);
		Hlep.SetActiveRecursively(false);
		
		endless_tips.SetActiveRecursively(false);
		purchase_finish.SetActiveRecursively(false);
		
		// first_ads is cleared here, so the ad opens on this Awake only while the flag is still
		// set.
		if(environment.first_ads){
			environment.first_ads=false;
			testAndroid.showAds();
		}
		
		//daily reward
		int times=testAndroid.getServerTime();
		
		Privedex.Info.Clothes fiveWeek=environment.getCloth(1,3);
		
		// A negative server time means no network date: the streak is only read back, nothing is
		// saved and the reward page stays closed.
		if(times<0){
			if(data.ReadFile("server_Continue_Days")!=null){
				daily_days=data.ReadInt("server_Continue_Days");
			}
			
			DateAwardPage.SetActiveRecursively(false);
			daily_text.text="Please connect to the network to receive a daily reward.";
		}else{
			// times packs the date as YYYYMMDD digits: dividing by 10000 gives the year, the
			// middle two digits give the month and the last two give the day.
			int year=times/10000;
			int month=(times%10000)/100;
			int day=times%100;
			
			// The key differs for each calendar day, so the flag GetDaily writes only blocks
			// repeats within that day.
			first_key="first_got"+year+"-"+month+"-"+day;
			
			DateTime now=new DateTime(year,month,day);
			
			int s_year,s_month,s_day;
			DateTime server_time;
			
			string saved_year=data.ReadFile("server_time_year");
			if(saved_year!=null){
			
				s_year=int.Parse(saved_year);
				s_month=data.ReadInt("server_time_month");
				s_day=data.ReadInt("server_time_day");
				daily_days=data.ReadInt("server_Continue_Days");
				
				
				server_time=new DateTime(s_year,s_month,s_day);
				
				// A one-day gap extends the login streak, any larger gap restarts it at 1 and
				// records the days missed, and zero or negative keeps it unchanged.
				double diff=MyUtil.DateDiffDay(now,server_time);
				if(diff>0){
					if(diff==1){
						daily_days++;
					}else{
						daily_days=1;
						MyAchievement.GetInstance().No_game_days=(int)diff-1;
					}
					
					first_got=true;
				}else if(data.ReadFile(first_key)!=null){
					first_got=false;
				}else{
					first_got=true;
				}
			}else{
				// No saved date means the first networked launch, which starts the streak at 1
				// with the reward available.
				daily_days=1;
				
				first_got=true;
			}
			
			if(first_got){
				DailyBonusOpen();
			}else{
				DateAwardPage.SetActiveRecursively(false);
			}
			
			// Today's date is saved on every networked launch, so the next launch measures its gap
			// from today.
			data.WriteFile("server_time_year",year);
			data.WriteFile("server_time_month",month);
			data.WriteFile("server_time_day",day);
			
			data.WriteFile("server_Continue_Days",daily_days);
			MyAchievement.GetInstance().Continuous_days=daily_days;
			
			// Sets and saves other_week when the streak is not exactly 7 and clothes (1,3) are
			// owned, unless the flag is already set.
			if(daily_days!=7&&fiveWeek.have==1&&!environment.other_week){
				environment.other_week=true;
				data.WriteFile("other_week",true);
			}
		}	
	}
	
	/// <summary>
	/// Like DateAwardnotify, this activates the page path down to each achievement item and
	/// refreshes that item without descending into it.
	/// </summary>
	void notify(Transform t) {
		NGUIAchievementItem item = t.GetComponent<NGUIAchievementItem>();
		t.gameObject.active=true;
        if (item != null) {
			item.refresh();
            return;
        }
        for (int i=0;i<t.GetChildCount();i++) {
            notify(t.GetChild(i));
        }
    }
	
	/// <summary>
	/// Returns true when the click is handled. Checks run in order, so a button carrying
	/// NGUIRadioToggle is taken first whatever its name, and each Contains check matches any name
	/// that holds the text.
	/// </summary>
	public override bool ButtonClick(UIEvent button){
		if(button.GetComponent<NGUIRadioToggle>()!=null){
			button.GetComponent<NGUIRadioToggle>().Click();
			return true;
		}
		
		if(button.name.Contains("zuobi")){
			environment.Diamond+=9999;
			for(int i=1;i<5;i++){
				environment.getScene(i).have=1;
				environment.getScene(i).save();
				for(int j=1;j<11;j++){
					environment.getLevel(j,i).have=1;
					environment.getLevel(j,i).save();
				}
			}
			return true;
		}
		
		if(button.name.Equals("get_daily_reward")){
			button.transform.parent.parent.GetComponent<NGUIDateRewardItem>().Get();
			
			return true;
		}
		
		if(button.name.Equals("level")){
			environment.endless=false;
			
			Hashtable hh=new Hashtable();
			
			string sceneName="GameList";
			// New players on devices where largeThan23 holds go to the tutorial scene instead of
			// the level list; either name reaches the Loading scene as its "Scene" parameter.
			if(environment.Freshman&&AndroidManager.GetInstance().largeThan23()){
				sceneName="Noviceguidance";
			}
			
			hh.Add("Scene",sceneName);
			
			sceneManager.SetSceneParams("Loading",hh);
			
			Application.LoadLevel("Loading");
			return true;
		}
		
		if(button.name.Equals("Settings_Quit")){
			SettingsPage.SetActiveRecursively(false);
			
			testAndroid.hideFeatureview();
			return true;
		}
		
		if(button.name.Equals("Credit_button")){
			Credit.SetActiveRecursively(true);
				
			return true;
		}
		
		if(button.name.Equals("credit_quit")){
			Credit.SetActiveRecursively(false);
				
			return true;
		}
		
		// Help hides the native feature view, and help_close shows it again.
		if(button.name.Equals("Help_button")){
			Hlep.SetActiveRecursively(true);
			testAndroid.hideFeatureview();
				
			return true;
		}
		
		if(button.name.Equals("help_close")){
			Hlep.SetActiveRecursively(false);
			testAndroid.showFeatureview();
				
			return true;
		}
		
		if(button.name.Equals("Settings_Button")){
			SettingsPage.SetActiveRecursively(true);
			
			testAndroid.showFeatureview();
			return true;
		}
		
		if(button.name.Equals("Purchase_Button")){
			PurchasePage.gameObject.SetActiveRecursively(true);
			
			return true;
		}
		
		if(button.name.Equals("Gift_Button")){
			DailyBonusOpen();
		
			return true;
		}
		
		if(button.name.Equals("DateAwardPage_Quit")){
			DateAwardPage.SetActiveRecursively(false);
				
			return true;
		}
		
		
		if(button.name.Equals("endless")){
			// Endless mode needs both SysLevelHigh and scene 1 completed; otherwise the tips panel
			// opens.
			if(SysInfoManager.SysLevelHigh){
				if(MyAchievement.GetInstance().Scene_complete(1)==1){
					environment.endless=true;
			
					Hashtable h=new Hashtable();
					
					h.Add("Scene","Character");
					
					sceneManager.SetSceneParams("Loading",h);
			
					Application.LoadLevel("Loading");
				}else{
					endless_tips.SetActiveRecursively(true);
				}
			}else{
				endless_tips.SetActiveRecursively(true);
			}
			
			return true;
		}
		
		// Opening achievements clears the pending-reward count and badge, then refreshes every
		// item.
		if(button.name.Equals("Achievement")){
			p=0;
			award_remind.SetActiveRecursively(false);
			
			notify(AchievementPage.transform);
			return true;
		}
		
		if(button.name.Equals("close_Achiecement")){
			AchievementPage.SetActiveRecursively(false);
			return true;
		}
		
		if(button.name.Equals("receive")){
			button.transform.parent.GetComponent<NGUIAchievementItem>().Reward();
			return true;
		}
		
		if(button.name.Equals("purchase_finish_ok")){
			purchase_finish.SetActiveRecursively(false);
			return true;
		}
		
		if(button.name.Equals("purchase_quit")){
			PurchasePage.gameObject.SetActiveRecursively(false);
			return true;
		}
		
		// NGUIPurchase.buy returns false when the player has 50 diamonds or fewer, and then the
		// shop opens on its diamond tab.
		if(button.name.Equals("purchase_buy")){
			if(!PurchasePage.buy()){
				diamond.open();
				
				toggleNotify(shop);
				
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Shop_Open("Purchase");
			}
			
			return true;
		}
		
		if(button.name.Contains("shop_quit")){
			shop.gameObject.SetActiveRecursively(false);
		
			return true;
		}
		
		if(button.name.Contains("shop_buy_diamond")){
			NGUIDiamondItem temp=button.transform.parent.GetComponent<NGUIDiamondItem>();
			
			temp.buy();
			
			return true;
		}
		
		if(button.name.Contains("shop_buy_coin")){
			NGUICoinItem temp=button.transform.parent.GetComponent<NGUICoinItem>();
			
			if(!temp.buy()){
				diamond.choose();
			}
			return true;
		}
		
		if(button.name.Contains("MoreGame")){
			testAndroid.MoreGame();
			
			// Destroyed objects compare equal to null in Unity, so the red dot is saved and
			// removed once per scene load.
			if(hongdian!=null){
				FileUtils.getInstance().WriteFile("MoreGame",1);
				
				Destroy(hongdian);
			}
			
			return true;
		}
		
		if(button.name.Equals("Tips_Ok")){
			endless_tips.SetActiveRecursively(false);
			
			return true;
		}
		
		
		
		if(button.name.Contains("shop_buy_power")){
			if(!environment.buyPower()){
				diamond.choose();
			}
			
			return true;
		}
		
		if(button.name.Contains("shop_buy_max_power")){
			testAndroid.purchase(0);
			
			return true;
		}
		if(button.name.Contains("Exit_YES_button")){
			Application.Quit();
			
			return true;
		}
		
		if(button.name.Contains("Exit_NO_button")){
			hideExitpanel();
			
			return true;
		}
		
		return false;
	}
	
	// Update is called once per frame
    void Update () {
		// NGUIPurchase.end destroys its own component, after which this reference compares as null
		// and the countdown stops.
		if(PurchasePage!=null){
			DateTime now=DateTime.Now;
			// Counts down from 48 hours since the offer started. Each unit is borrowed from the
			// next only when the smaller unit is nonzero, e.g. 1h02m03s elapsed gives 46:57:57;
			// exactly zero elapsed shows 48:00:00.
			TimeSpan t=MyUtil.DateDiffTime(now, PurchasePage.purchase);
			
			int second,minute,hour;
			
			second=60-t.Seconds;
			minute=60-t.Minutes;
			minute=second==60?minute:minute-1;
			hour=48-(int)t.TotalHours;
			hour=minute==60?hour:hour-1;
			minute%=60;
			second%=60;
			
			string h=string.Empty+hour;
			string m=string.Empty+minute;
			string s=string.Empty+second;
			
			if(hour<10){
				h="0"+hour;
			}
			
			if(minute<10){
				m="0"+minute;
			}
			
			if(second<10){
				s="0"+second;
			}
			
			time.text=h+":"+m+":"+s;
		}
		
		// Back closes one panel per press, in this fixed order. When nothing is open it shows the
		// exit prompt, and the next press closes that prompt.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
		   if(Exitpanel.active)
		   {
			  hideExitpanel();
			   
			  return;
		   }
			
		   if(testAndroid.isAdsShowing()){
				testAndroid.hideAds();
			
				return;
		   }
			
		   if(PurchasePage != null && PurchasePage.gameObject.active){
				PurchasePage.gameObject.SetActiveRecursively(false);
			
				return;
			}
		   
			if(purchase_finish.active){
				purchase_finish.SetActiveRecursively(false);
			
				return;
			}
			
			if(AchievementPage.active){
				AchievementPage.SetActiveRecursively(false);
			
				return;
			}
			
			if(shop.gameObject.active){
				shop.gameObject.SetActiveRecursively(false);
			
				return;
			}
			
			if(DateAwardPage.active){
				DateAwardPage.SetActiveRecursively(false);
			
				return;
			}
			
			if(Credit.active){
				Credit.SetActiveRecursively(false);
			
				return;
			}
			
			if(Hlep.active){
				Hlep.SetActiveRecursively(false);
				testAndroid.showFeatureview();
				return;
			}
			
			if(SettingsPage.active){
				SettingsPage.SetActiveRecursively(false);
				testAndroid.hideFeatureview();
				return;
			}
			
			if(endless_tips.active){
				endless_tips.SetActiveRecursively(false);
				return;
			}
			
			showExitpanel();
		}
	}
}

/*
 * Holds the player's game state in one lazily created instance: currencies, power, progress,
 * character and clothing choices, settings, and a Hashtable of game data from Init. The private
 * constructor loads each value through FileUtils and keeps the defaults where nothing is stored.
 * It then adds the power regained since the saved power timestamp. Most property setters write the
 * new value back to storage at once and raise the matching event for listeners. Most purchase
 * methods check the balance, deduct through the Diamond and Cash setters so the change is saved
 * and announced, report to PrivedexFlurry or FlurryLogger, and mark the bought entry as owned and
 * save it.
 */
using Jalrinor.Cs;
using Jalrinor.Cs.Logger;
using Dev;

using System;
using System.Collections;
using UnityEngine;
using Privedex.Info;

namespace Privedex.Constant{
	public class MyEnvironment {
		//是否添加喜欢
		public bool rate = false;
		//记录关卡
		private int level_record;
		//是否添加过免广告
		private bool add_free;
		//记录免广告
		public bool first_ads;
		//其他周
		public bool other_week = false;
		//游戏天数
		public int game_days = 0;
		//是否第一次领取
		public bool first_got = false;
		//无尽模式记录
		private int endless_top_meter = 0;
		//是否打开消息提示
		private bool notifacation;
		//是否自动重播
		private bool replay;
		//体力恢复
		private DateTime power_date;
		/// <summary>
		/// Running count toward the next point of power. The Power_time setter turns each full 300
		/// into one point.
		/// </summary>
		private float power_time;
		//星星
		private int star;
		public bool endless;
		public int ads;

		/// <summary>
		/// Field initializers run before this body, so clothes, character = 1, scene = 1 and voice
		/// = true are already set when the values below are derived.
		/// </summary>
		private MyEnvironment(){
			data = FileUtils.getInstance ();
			// other_week, rate, yindao and add_free only test whether a stored value exists; its
			// content is never read.
			if (data.ReadFile("other_week") != null) {
				other_week = true;
			}else{
				other_week = false;
			}
			if(data.ReadFile("rate") != null)
				rate = true;
			if( data.ReadFile ("level_record") != null ){
				level_record = data.ReadInt ("level_record");
			}
			// Slots 1 to 4 default to 1. This loop never sets index 0.
			for(int i = 1; i <= 4; i++){
				clothes[i] = 1;
				if(data.ReadFile("jilu:clothes_"+i) != null){
					clothes[i] = data.ReadInt("jilu:clothes_"+i);
				}
			}
			// cloth comes from the default character here, because character_num is read only
			// afterward. The Character setter then re-derives cloth and saves it.
			cloth = clothes[character];
			if( data.ReadFile("daojujilu") != null )
				item = data.ReadInt ("daojujilu");
			if( data.ReadFile ("character_num") != null ){
				Character = data.ReadInt ("character_num");
			}
			yindao = true;
			if(data.ReadFile("yindao") != null)
				yindao = false;
			// info is the table that every get method reads by string key, such as "level_2_1" or
			// "item01".
			init = new Init ();
			info = init.hash;
			first_ads = true;
			id = data.ReadFile ("obj_id");
			add_free = false;//添加过免广告，就不动了
			if(data.ReadFile("add_free") != null)
				add_free = true;
			Debug.Log ("id"+id);
			name = data.ReadFile ("name");
			//先固定住10
			power = 10;
			getDeviceId ();
			// Defaults used when storage holds no value: max power 10, cash 1000 and diamond 10.
			max_power = 10;
			cash = 1000;
			diamond = 10;
			if( data.ReadFile ("Scene_Num") != null ){
				scene = data.ReadInt ("Scene_Num");
			}
			//初始化体力
			string str = data.ReadFile ("power");
			// int.Parse throws on a stored string that is not a whole number, which aborts the
			// constructor and so GetInstance.
			if( str != null ){
				// This assigns the field, not the Power setter, so the power timestamp is left
				// alone while loading.
				power = int.Parse (str);
			}
			str = data.ReadFile ("endless_top_meter");
			if( str != null ){
				endless_top_meter = int.Parse (str);
			}
			//初始化星星
			str = data.ReadFile ("star_num");
			if( str != null ){
				star = int.Parse (str);
			}
			//初始化新手引导
			str = data.ReadFile ("Novice");
			// freshman stays true until NoviceguidanceFinish stores "Novice".
			if( str != null ){
				freshman = false;
			}else{
				freshman = true;
			}
			//初始化体力
			str = data.ReadFile ("max_power");
			if( str != null ){
				max_power = int.Parse (str);
			}
			//初始化金币
			str = data.ReadFile ("cash");
			if( str != null ){
				cash = int.Parse (str);
			}
			//初始化钻石
			str = data.ReadFile ("diamond");
			if( str != null ){
				diamond = int.Parse (str);
			}
			//初始化音乐
			str = data.ReadFile ("voice");
			if( str != null ){
				voice = bool.Parse (str);
			}
			//初始化闪避开关
			str = data.ReadFile ("invert");
			if( str != null ){
				invert = int.Parse (str);
			}
			//初始化提醒开关
			str = data.ReadFile("notifacation");
			if( str != null ){
				notifacation = bool.Parse(str);
			}
			//初始化重播开关
			str = data.ReadFile("replay");
			if( str != null ){
				replay = bool.Parse(str);
			}

			// Must run last, because it needs power and max_power already loaded in order to add
			// the regained power.
			initPowerTime();
		}

		#region 委托事件
		/// <summary>
		/// Each event is raised only after a null check, since it has no handlers until one is
		/// subscribed.
		/// </summary>
		public delegate void OnHandleAction(int scene);
		public event OnHandleAction onHandleAction;

		public delegate void OnSceneUnlock(int scene);
		public event OnSceneUnlock onSceneUnlock;
		
		public delegate void OnBuy();
		public event OnBuy onBuy;

		public delegate void OnLevelChange(int scene);
		public event OnLevelChange onLevelChange;

		public delegate void OnResourcesChange();
		public event OnResourcesChange onResourcesChange;

		public delegate void OnPowerTimeChange(int t);
		public event OnPowerTimeChange onPowerTimeChange;

		public delegate void OnCharacterChange(Character t);
		public event OnCharacterChange onCharacterChange;

		public delegate void OnClothChange(Clothes t);
		public event OnClothChange onClothChange;

		public delegate void OnBuyDiamond(int num);
		public event OnBuyDiamond onbuyDiamond;

		public delegate void OnBuyCash(int num);
		public event OnBuyCash onbuyCash;

		public delegate void OnBuyPower();
		public event OnBuyPower onbuyPower;
		
		public delegate void OnVoiceChange(bool voice);
		public event OnVoiceChange onVoiceChange;
		#endregion

		#region 一些相关的应用

		public int Level_record{
			get{
				return level_record;
			}
			set{
				// The record only grows. A value that is equal or smaller is ignored, and nothing
				// is written.
				if(level_record < value){
					level_record = value;
					data.WriteFile ("level_record", level_record);
				}
				
			}
		}
		public int nLevel  {
			get {
				// This is the overall level number with lv_num levels per scene: scene 2, lv 3
				// gives (2-1)*10+3 = 13.
				return (scene-1) * lv_num + lv;
			}
		}

		public bool buyLevel(Level l){
			// When diamonds are short, it returns false with no changes. Otherwise it deducts
			// l.cost, marks the level owned and saves it.
			if(Diamond < l.cost){
				return false;
			}
			PrivedexFlurry.Bucks_Consume (game_days, level_record, "buyLevel", l.cost);
			Diamond -= l.cost;

			l.have = 1;
			l.save ();
			return true;
		}
		
		public DateTime Power_date{
			get{
				return power_date;
			}
		}
		
		public Tips getTips(int num){
			string str = "Tip_"+num;
			// The result is null when the key is missing or the entry is not a Tips, because a
			// Hashtable returns null for a missing key and `as` gives null on a type mismatch.
			return info[str] as Tips;
		}
		
		public Achievement getAchievement(int num){
			string str = "achievement";
			// Numbers below 10 are padded to two digits: 5 gives "achievement05" and 12 gives
			// "achievement12".
			if(num > 9){
				str += "" + num;
			}else{
				str += "0" + num;
			}
			return info[str] as Achievement;
		}
		
		public int Endless_Meter{
			get{
				return endless_top_meter;
			}
			set{
				// Any value is stored, unlike Level_record, which only rises.
				endless_top_meter = value;
				data.WriteFile("endless_top_meter", endless_top_meter);
			}
		}
		
		//小星星
		public int Star{
			get{
				return star;
			}
			set{
				star = value;
				data.WriteFile ("star_num", star);
				// Every threshold reached completes its achievement, so setting 95 completes 15,
				// 16 and 17. These calls repeat on each later set above a threshold.
				if(star >= 30){
					MyAchievement.GetInstance().Complete(15);
				}
				
				if(star >= 60){
					MyAchievement.GetInstance().Complete(16);
				}
				
				if(star >= 90){
					MyAchievement.GetInstance().Complete(17);
				}
				
				if(star >= 120){
					MyAchievement.GetInstance().Complete(18);
				}
			}
		}
		
		//第一次进入游戏的是否提示
		public void yindaojiesu(){
			// Storing any "yindao" value makes the constructor start yindao as false on later
			// runs.
			data.WriteFile("yindao", 1);
			yindao = false;
		}
		
		
		
		
		
		
		//签到
		public DateAward getAward(int num){
			string str = "date_award_"+num;
			return info[str] as DateAward;
		}
		
		//玩家名和玩家id
		//玩家id
		//算完排行后，吧目前的id存下来
		public string ID{
			get{
				return id;
			}
			set{
				id = value;
				data.WriteFile("obj_id", id);
			}
		}
		
		public string Name{
			get{
				return name;
			}
			set{
				name = value;
				data.WriteFile("name", name);
			}
		}
		
		public void refreshRank(WWW response){
			if(response == null){
				return;
			}

		}
		
		public void NoviceguidanceFinish(){
			// Storing "Novice" makes later runs start with freshman false. Achievement 1 is
			// completed at the same time.
			data.WriteFile("Novice", "yes");
			freshman = false;
			MyAchievement.GetInstance ().Complete(1);
		}
		
		//获取衣服信息
		public Clothes getCloth(int c, int num){
			// Keys take the character first and then the cloth number: c = 2, num = 3 gives
			// "cloth_2_3".
			string str = "cloth_"+c+"_"+num;
			return info[str] as Clothes;
		}
		
		//是否添加过免广告
		public bool AddFree{
			get{
				return add_free;
			}
		}
		
		public void ChangeAddFree(){
			// Once add_free is set, the method returns before writing again.
			if( AddFree ){
				return;
			}
			add_free = true;
			//存起来
			data.WriteFile("add_free", true);
		}
		
		//获取设备编码
		private string deviceId;
		public string DeviceID{
			get{
				return deviceId;
			}
		}
		
		//是否是新手引导
		private bool freshman;
		public bool Freshman{
			get{
				return freshman;
			}
		}
		
		
		private int cloth = 1;
		public int Cloth {
			get { return cloth; }
			// Records the choice both in clothes and in storage under the current character, so
			// switching back to that character restores it. onClothChange receives the matching
			// Clothes entry.
			set { 
				cloth = value;
				clothes[character] = value;
				//先存起来
				data.WriteFile("jilu:clothes_"+character, value);
				//皮肤衣服不一样了～
				if(onClothChange != null)
					onClothChange(getCloth(character, value));
			}
		}

		//买道具
		public bool buyItem(int num){
			// The key is "item0" followed by num, so num 3 gives "item03".
			string str = "item0"+num;
			Item i = info[str] as Item;
			// Both currencies must cover the price. The item count stops rising at 99, and then the
			// item is not sold.
			if( cash >= i.item_coin && diamond >= i.item_diamond && i.count < 99 ){
				Diamond -= i.item_diamond;
				Cash -= i.item_coin;
				PrivedexFlurry.Coins_Consume (game_days, level_record, "buyItem "+i.item_name,i.item_coin);
				MyAchievement.GetInstance ().Buy_item_times ++;
				i.count ++;
				i.save();
				return true;
			}
			return false;
		}
		
		public Item getItem(int num){
			string str = "item0"+num;
			return info[str] as Item;
		}

		//买体力
		public bool buyPower(){
			// Being already full counts as success and costs nothing. Otherwise a flat 10 diamonds
			// fills power to max_power and clears the countdown.
			if( power == max_power ){
				return true;
			}

			if( diamond >= 10 ){
				// Power is raised before the cost is taken, so the Power setter sees a rising
				// value and restarts the power timestamp.
				Power = max_power;
				Diamond -= 10;
				Power_time = 0;
				PrivedexFlurry.Bucks_Consume (game_days, level_record, "buyPower",10);
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Energy_Purchased(game_days+"");
				if(onbuyPower != null)
					onbuyPower();
				return true;
			}
			return false;
		}

		public void buyMaxPower(){
			// The Max_power setter also fills power to the new cap. Analytics and onbuyPower still
			// run when the +5 would pass 99 and the cap stays the same.
			ChangeAddFree ();
			if( Max_power+5 <= 99 )
				Max_power = Max_power+5;
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.EnergyLimit_Purchased(game_days, max_power);
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Dollar_Recharge(5f,"buyMaxPower");
			if(onbuyPower != null)
				onbuyPower();
		}



		//买钻石
		public bool buyDiamond(Buck b){
			//太多存不下了
			if(Diamond + b.diamond <= 99999)
				Diamond += b.diamond;
			// Diamonds are added only while the total stays at or below 99999. The method still
			// returns true, logs the amount and raises onbuyDiamond either way.
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Bucks_Out("buy",b.diamond);
			PrivedexFlurry.Bucks_Purchased(game_days, level_record, ""+b.diamond, b.cost);
			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Dollar_Recharge(b.cost,"BuyDiamond");
			if(onbuyDiamond != null)
				onbuyDiamond(b.diamond);
			return true;
		}

		public bool buyResurrection(int n){
			// The first revive (n == 1) costs 100 coins. Later ones cost diamonds at 5*(n-1),
			// capped at 50: n = 2 costs 5, n = 4 costs 15, and n = 11 or more costs 50.
			if( n == 1 ){
				if(cash >= 100){
					Cash -= 100;
					PrivedexFlurry.Coins_Consume (game_days, level_record, "Revive", 100);
					MyAchievement.GetInstance().Revive_times += 1;
					return true;
				}else{
					return false;
				}
			}else{
				int cost = Mathf.Min(50,5*(n-1));
				if(diamond >= cost){
					Diamond -= cost;
					PrivedexFlurry.Bucks_Consume (game_days, level_record, "Revive", cost);
					MyAchievement.GetInstance().Revive_times += 1;
					return true;
				}else{
					return false;
				}
			}
		}
		
		//买场景
		public void buyScene(ref Scene s){
			// There is no balance check here, so the caller must make sure there are enough
			// diamonds. The scene and its first level "level_<num>_1" are marked owned and saved
			// before the cost is deducted.
			s.have = 1;
			s.save ();
			string key = "level_"+(s.num)+"_"+1;
			Level l = info[key] as Level;
			l.have = 1;
			l.save ();
			Diamond -= s.cost_diamond;
		}
		
		//买角色
		public bool buyCharacter(ref Character c){
			// Both prices must be covered. Reporting is skipped for a currency whose price is
			// zero. On success, onBuy is raised.
			if( diamond >= c.char_diamond && cash >= c.char_coin ){
				Diamond -= c.char_diamond;
				if( c.char_diamond != 0 ){
					PrivedexFlurry.Bucks_Consume (game_days, level_record, "buyCharacter "+c.name, c.char_diamond);
				}

				Cash -= c.char_coin;
				if( c.char_coin != 0 ){
					PrivedexFlurry.Coins_Consume (game_days, level_record, "buyCharacter "+c.name, c.char_coin);
				}

				c.have = 1;
				c.save();
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Char_Purchase(game_days, c.name);
				MyAchievement.GetInstance ().Buy_character_times ++;
				if(onBuy != null)
					onBuy();
				return true;
			}
			return false;
		}
		
		//买衣服
		public bool buyCloth(ref Clothes c){
			if( diamond >= c.item_diamond && cash >= c.item_coin ){
				Diamond -= c.item_diamond;
				Cash -= c.item_coin;
				PrivedexFlurry.Coins_Consume (game_days, level_record, "buyCloth "+c.item_name, c.item_coin);
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Cloth_Purchase(game_days, c.item_name);
				c.have = 1;
				c.save();
				MyAchievement.GetInstance ().Buy_cloth_times ++;
				if(onBuy != null)
					onBuy();
				return true;
			}
			return false;
		}
		
		//买金币
		public bool buyCoin(Coin b){
			// Coins are sold only while the total stays below 999999.
			if(diamond >= b.cost_diamond && cash+b.coin < 999999){
				Cash = Cash+b.coin;
				Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Coins_Out("buy",b.coin);
				if(onbuyCash != null)
					onbuyCash(b.coin);
				PrivedexFlurry.Bucks_Consume (game_days, level_record, "buyCoins", b.cost_diamond);
				PrivedexFlurry.Coins_Purchased (game_days, level_record, ""+b.coin, b.cost_diamond);
				// Diamonds are deducted only after the coins are credited and onbuyCash is raised,
				// so those listeners still see the old diamond balance.
				Diamond -= b.cost_diamond;
				return true;
			}else{
				return false;
			}
		}
		
		//获取金币信息
		public Coin getCoin(int num){
			string str = "coin"+num;
			return info[str] as Coin;
		}

		public Level getCurrentLevel(){
			// Keys take the scene first and then the level: scene 2, lv 5 gives "level_2_5". Note
			// that getLevel(int l, int s) takes the level first.
			string str = "level_"+scene+"_"+lv;
			return info[str] as Level;
		}

		public Level getLevel(string key){
			return info[key] as Level;
		}

		public Level getLevel (int l, int s){
			string key = "level_"+s+"_"+l;
			return info[key] as Level;
		}

		public Buck getBuck(int num){
			string str = "diamond"+num;
			return info[str] as Buck;
		}

		public Scene getScene(int s){
			string key = "";
			key = "scene_"+s;
			return info[key] as Scene;
		}

		public Scene getScene(string key){
			return info[key] as Scene;
		}

		public Character getCharactor(int num){
			string key = "";
			key = "char_"+num;
			return info[key] as Character;
		}
		
		/// <summary>
		/// Checks scenes 2 to 4. Each one not yet owned whose star requirement is at most the
		/// current star count becomes owned together with its first level, and onSceneUnlock
		/// reports its number. Scene 1 is never touched here.
		/// </summary>
		public void unlockScene(){
			for(int i = 2; i <= 4; i++){
				string key = "scene_"+i;
				Scene s = getScene(key);
				//需要的星星数不超过现有的星星数，并且场景没有买
				if( s.star <= star && s.have == 0 ){
					s.have = 1;
					key = "level_"+i+"_"+1;
					Debug.Log (key);
					Level l = getLevel(key);
					l.have = 1;
					s.save ();
					l.save ();
					if(onSceneUnlock != null)
						onSceneUnlock(i);
				}
			}
		}
		
		public void unlock(){
			// Opens the next level of the current scene if it is not owned yet: scene 1, lv 4
			// opens "level_1_5". At lv_num nothing opens here. Star-based scene unlocking runs in
			// either case.
			if( lv < lv_num ){
				string s = "level_"+scene+"_"+(lv+1);
				Level l = getLevel(s);
				if( l.have == 0 ){
					Jalrinor.Cs.Singleton<FlurryLogger>.Instance.Level_Unlock(game_days, (scene-1)*lv_num+lv+1);
					l.have = 1;
					l.save ();
				}
			}
			unlockScene ();
		}

		private static MyEnvironment sEnvironment;
		public static MyEnvironment GetInstance(){
			// The instance is created on the first call and then reused; nothing here resets it.
			if( sEnvironment == null ){
				sEnvironment = new MyEnvironment();
			}
			return sEnvironment;
		}
		


		private int[] scene_lv;
		public int[] Scene_lv{
			get{
				// Created on first read as six entries of 9. The same array is returned every
				// time, so writes by callers last in memory but are never stored.
				if( scene_lv == null ){
					scene_lv = new int[6];
					for(int i = 0; i < 6; i++)
						scene_lv[i] = 9;
				}
				return scene_lv;
			}
		}

		private void initPowerTime(){
			//设定当前时间
			DateTime d = System.DateTime.Now;
			int date = d.Day;
			int year = d.Year;
			int month = d.Month;
			int minute = d.Minute;
			int hour = d.Hour;
			int second = d.Second;
			string str = data.ReadFile ("power_time_year");
			if( str != null ){
				year = int.Parse( str );
			}
			str = data.ReadFile ("power_time_day");
			if( str != null ){
				date = int.Parse( str );
			}
			str = data.ReadFile ("power_time_month");
			if( str != null ){
				month = int.Parse( str );
			}
			str = data.ReadFile ("power_time_hour");
			if( str != null ){
				hour = int.Parse( str );
			}
			str = data.ReadFile ("power_time_minute");
			if( str != null ){
				minute = int.Parse( str );
			}
			str = data.ReadFile ("power_time_second");
			if( str != null ){
				second = int.Parse( str );
			}
			// new DateTime throws if the stored parts do not form a valid date.
			power_date = new DateTime (year, month, date, hour, minute, second);
			//算体力
			double t = MyUtil.DateDiff (d, power_date);
			// Adds one point per full 300 of the difference, capped at max_power: a difference of
			// 1000 adds 3. Raising power through the setter restarts power_date at now, so the
			// same time is not counted again.
			if( t > 300 ){
				if( t / 300 > max_power ){
					Power = max_power;
				}else{
					Power = Power + Mathf.FloorToInt((float)t/300);
				}
			}
		}

		public int Invert{
			get{
				return invert;
			}
			set{
				invert = value;
				data.WriteFile("invert", value.ToString ());
			}
		}

		public bool getHigh(){
			// Assigns and returns in one expression, so High holds the result of the last getHigh
			// call.
			return high = SysInfoManager.SysLevelHigh;
		}

		private void getDeviceId(){
			try{
				// Calls getDeviceId on the current activity through Unity's Android bridge. Any
				// exception, such as off Android, is logged and leaves deviceId null.
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
				deviceId = jo.Call<string>("getDeviceId");
			}catch(Exception e){
				Log.E (e);
				deviceId = null;
			}
		}
		
		//如果喜欢了
		public void Rate(){
			rate = true;
			data.WriteFile("rate", true);
		}

		public bool Voice{
			get{
				return voice;
			}
			set{
				voice = value;
				if(onVoiceChange != null)
					onVoiceChange(value);
				data.WriteFile("voice", value.ToString ());
			}
		}

		public bool Notifacation{
			get{
				return notifacation;
			}
			set{
				notifacation = value;
				testAndroid.Notification (value);
				data.WriteFile ("notifacation", value);
			}
		}
		
		public bool Replay{
			get{
				return replay;
			}
			set{
				replay = value;
				data.WriteFile("replay", value.ToString());
			}
		}

		public int Item{
			get{
				return item;
			}
			set{
				item = value;
				data.WriteFile("daojujilu", value);
			}
		}

		//体力
		public int Power{
			get{
				return power;
			}
			set{
				Debug.Log (power +" "+value);
				// The timestamp restarts when power rises or when power was full. A negative
				// difference from power_date leaves the stored time unchanged.
				if( value > power || power == max_power ){
					DateTime t = DateTime.Now;
					double k = MyUtil.DateDiff(t, power_date);
					if(k < 0){
						Debug.Log ("zuobi");
					}else{
						power_date = t;
						data.WriteFile("power_time_year", t.Year);
						data.WriteFile("power_time_day", t.Day);
						data.WriteFile("power_time_month", t.Month);
						data.WriteFile("power_time_hour", t.Hour);
						data.WriteFile("power_time_minute", t.Minute);
						data.WriteFile("power_time_second", t.Second);
					}
				}
				// Values above the cap are clamped, and reaching the cap clears the countdown. No
				// lower bound is applied.
				if( value > max_power )
					value = max_power;
				if( value == max_power ){
					//最大值时不会增加
					Power_time = 0;
				}
				power = value;
				data.WriteFile ("power", power);
				if(onResourcesChange != null)
					onResourcesChange();
			}
		}

		private int power;

		//体力倒计时
		public float Power_time{
			get{
				return power_time;
			}
			set{
				power_time = value;
				if( power_time >= 300 ){
					// Every full 300 becomes power: 650 adds 2, and the remainder is dropped when
					// power_time returns to 0. If the cap is reached, the Power setter sets
					// Power_time to 0 itself, and that nested call stays below 300, so it stops
					// there.
					Power = Power + Mathf.FloorToInt(power_time/300);
					if( Power > max_power ){//这里还会调一次power值
						Power = max_power;
					}
					power_time = 0;
				}
				if(onPowerTimeChange != null)
					onPowerTimeChange(Mathf.FloorToInt(power_time));
			}
		}

		//钻石
		public int Diamond{
			get{
				return diamond;
			}
			set{
				diamond = value;
				data.WriteFile ("diamond", diamond);
				if(onResourcesChange != null)
					onResourcesChange();
			}
		}

		private int diamond;

		//金币
		public int Cash{
			get{
				return cash;
			}
			set{
				cash = value;
				data.WriteFile ("cash", cash);
				if(onResourcesChange != null)
					onResourcesChange();
			}
		}

		private int cash;

		//体力上限
		public int Max_power{
			get{
				return max_power;
			}
			set{
				max_power = value;
				// Setting the cap also fills power to it through the Power setter, which saves
				// power and its timestamp.
				Power = value;
				data.WriteFile ("max_power", max_power);
				if(onResourcesChange != null)
					onResourcesChange();
			}
		}
		
		//游戏进度相关
		public int Scene{
			get{
				return scene;
			}
			set{
				// Lv is reset to 1 first, which raises onLevelChange with 1. onHandleAction then
				// fires while scene still holds the old value. Only the scene number is stored,
				// not lv.
				Lv = 1;
				Debug.Log ("ganniniang");
				if(onHandleAction != null)
					onHandleAction(value);
				Debug.Log("ssssccc");
				scene = value;
				data.WriteFile("Scene_Num",scene); //场景数
			}
		}
		//等级
		public int Lv{
			get{
				return lv;
			}
			set{
				if(onLevelChange != null)
					onLevelChange(value);
				// lv is never written to storage, and the constructor never reads it back, so each
				// run starts at level 1.
				lv = value;
			}
		}

		//皮肤衣服
		private int[] clothes = new int[5];
		public int[] Clothes{
			get{
				return clothes;
			}
		}

		public int Character{
			get{
				return character;
			}
			set{
				//直接换好了～
				character = value;
				data.WriteFile ("character_num", character);
				Cloth = clothes[character];
				if(onCharacterChange != null)
					onCharacterChange(getCharactor (character));
			}
		}

		private int prop;
		public int Prop{
			get{
				return prop;
			}
			set{
				prop = value;
			}
		}
		
		private bool high;
		public bool High{
			get{
				return high;
			}
		}

		public Level nextLv(){
			// Fields are changed directly, so no event fires and nothing is saved: scene 1, lv 10
			// moves to scene 2, lv 1.
			lv ++;
			if( lv > lv_num ){
				lv = 1;
				scene ++;
			}

			return getLevel(lv, scene);
		}

		private Init init;
		public Hashtable info;

		//存储文件
		private FileUtils data;
		
		public bool yindao;
		
		private bool voice = true;

		/// <summary>
		/// Defaults that remain when the constructor finds no stored value.
		/// </summary>
		private int scene = 1;
		private int lv = 1;
		private int character = 1;
		private int item = 1;
		private int invert = 1;
		private int max_power;
		/// <summary>
		/// Levels per scene, used by nLevel, unlock and nextLv.
		/// </summary>
		private int lv_num = 10;
		private string id;
		private string name;
		#endregion
	}
}

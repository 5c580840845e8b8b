/*
 * Runs a 48-hour limited offer that sells character 3 for 50 diamonds. Awake ends the offer at
 * once for players with 10 stars or fewer. Otherwise it saves the start time on first show and
 * ends the offer when two days have passed or the character is owned; if neither holds, it spawns
 * a preview model. Update shows the time left and buy charges for and grants the character. end
 * hides everything, including NGUIMainPage's timer label, and destroys this component.
 */
using UnityEngine;
using Jalrinor.Scenes;
using Privedex.Constant;
using System;

public class NGUIPurchase : MonoBehaviour {
	
	private FileUtils data=FileUtils.getInstance();
	
	private MyEnvironment environment=MyEnvironment.GetInstance();
	
	public DateTime now;
	public DateTime purchase;
	
	private int minute,hour,second;
	
	public UILabel time;
	
	Privedex.Info.Character c;
	GameObject ttt;
	
	public GameObject finish;
	public NGUIMainPage ui;
	
	void Awake(){
		if(environment.Star<=10){
			end();
			return;
		}
		
		c=environment.getCharactor(3);
		
		now=DateTime.Now;
		
		string n=data.ReadFile("purchase_year");
		// The start time is saved field by field only the first time, so the window keeps running
		// across launches.
		if(n==null){
			data.WriteFile("purchase_year",now.Year);
			data.WriteFile("purchase_month",now.Month);
			data.WriteFile("purchase_day",now.Day);
			data.WriteFile("purchase_minute",now.Minute);
			data.WriteFile("purchase_second",now.Second);
			data.WriteFile("purchase_hour",now.Hour);
			
			purchase=now;
		}else{
			int year=data.ReadInt("purchase_year");
			int month=data.ReadInt("purchase_month");
			int day=data.ReadInt("purchase_day");
			int hour=data.ReadInt("purchase_hour");
			int mi=data.ReadInt("purchase_minute");
			int se=data.ReadInt("purchase_second");
			
			purchase=new DateTime(year,month,day,hour,mi,se);
		}
		
		if(MyUtil.DateDiffDay(now,purchase)>=2){
			end();
			return;
		}
		
		if(c.have==1){
			end();
			return;
		}
		
		ttt=Instantiate(Resources.Load("Purchase/character_03")) as GameObject;
		
		TimeSpan t=MyUtil.DateDiffTime(now,purchase);
		
		Jalrinor.Cs.Singleton<FlurryLogger>.Instance.LimitedOffer_Open((int)t.TotalHours);
	}
	
	private void Finish(){
		finish.SetActiveRecursively(true);
	}
	
	public void end(){
		this.gameObject.SetActiveRecursively(false);
		// The preview is absent when end runs from Awake before it was spawned.
		if(ttt){
			Destroy(ttt);
		}
		ui.time.gameObject.SetActiveRecursively(false);
		
		// Only the component is destroyed and the hidden object stays; NGUIMainPage sees
		// PurchasePage as null from then on.
		Destroy(this);
	}
	
	public bool buy(){
		// The price is 50, but a balance of exactly 50 is refused, so 51 or more is needed.
		if(environment.Diamond<=50){
			return false;
		}
		
		now=DateTime.Now;
		
		TimeSpan t=MyUtil.DateDiffTime(now,purchase);
		
		Jalrinor.Cs.Singleton<FlurryLogger>.Instance.LimitedOffer_Purchase(environment.Diamond,(int)t.TotalHours);
		
		PrivedexFlurry.Bucks_Consume(environment.game_days,environment.Level_record,"Purcahse",50);
		
		c.have=1;
		c.save();
		
		environment.Diamond-=50;
		environment.Power=environment.Max_power;
		
		MyAchievement.GetInstance().Buy_character_times++;
		
		Finish();
		
		end();

		return true;
	}
	
	/// <summary>
	/// The preview is spawned without a parent, so its visibility follows this object's enable and
	/// disable by hand.
	/// </summary>
	void OnDisable(){
		if(ttt!=null){
			ttt.gameObject.SetActiveRecursively(false);
		}
	}
	
	void OnEnable(){
		if(ttt!=null){
			ttt.gameObject.SetActiveRecursively(true);
		}
	}

    void Update()
    {
		now=DateTime.Now;
		
		TimeSpan t=MyUtil.DateDiffTime(now,purchase);
		
		second=60-t.Seconds;
		minute=60-t.Minutes;
		minute=second==60?minute:minute-1;
		hour=48-(int)t.TotalHours;
		hour=minute==60?hour:hour-1;
		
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
}

/*
 * Keeps the header's cash, diamond and power labels and the power refill timer current. Start
 * finds the labels by name, fills them and subscribes refresh and setPowerTime to the
 * environment's change events. OnDestroy unsubscribes, and skips that if Start never ran.
 */
using UnityEngine;
using Jalrinor.UI;
using Jalrinor.Scenes;
using Privedex.Constant;

public class NGUIResourcesTitle : MonoBehaviour {

	private UILabel cash;
	private UILabel diamond;
	private UILabel power;
	
	private UILabel power_timer;
	
	private MyEnvironment environment;
	
	void OnDestroy(){
		if(environment==null){
			return;
		}
		environment.onResourcesChange-=refresh;
		environment.onPowerTimeChange-=setPowerTime;
	}

	void Start () {
		find(transform);
		
		environment=MyEnvironment.GetInstance();
		environment.onResourcesChange+=refresh;
		
		cash.text=string.Empty+environment.Cash;
		diamond.text=string.Empty+environment.Diamond;
		power.text=string.Empty+environment.Power+"/"+environment.Max_power;
		environment.onPowerTimeChange+=setPowerTime;
		setPowerTime(Mathf.FloorToInt(environment.Power_time));
	}
	
	void setPowerTime(int t){
		// The timer label is optional; without it the call does nothing.
		if(power_timer==null){
			return;
		}
		
		// Full power with no elapsed time blanks the timer.
		if(t==0&&environment.Power==environment.Max_power){
			power_timer.text=string.Empty;
			return;
		}
		
		// t is the number of seconds into a 300-second refill and is shown as the time left, e.g.
		// 75 gives 03:45.
		t=300-t;
		
		int minute=t/60;
		int second=t%60;
		
		string m=minute.ToString();
		string s=second.ToString();
		
		if(minute<10){
			m="0"+minute;
		}
		
		if(second<10){
			s="0"+second;
		}
		
		power_timer.text=m+":"+s;
	}
	
	void find(Transform t){
		if(t.name.Equals("cash")){
			cash=t.GetComponent<UILabel>();
		}
		
		if(t.name.Equals("diamond")){
			diamond=t.GetComponent<UILabel>();
		}
		
		if(t.name.Equals("power")){
			power=t.GetComponent<UILabel>();
		}
		
		if(t.name.Contains("power_timer")){
			power_timer=t.GetComponent<UILabel>();
		}
		
		// Labels are matched before recursing; "power" needs an exact name, so the power_timer
		// node does not overwrite it.
		for(int i=0;i<t.GetChildCount();i++){
			find(t.GetChild(i));
		}
	}
	
	private void refresh(){
		cash.text=string.Empty+environment.Cash;
		diamond.text=string.Empty+environment.Diamond;
		power.text=string.Empty+environment.Power+"/"+environment.Max_power;
	}
}

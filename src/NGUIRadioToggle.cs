/*
 * Shows and flips one on/off setting chosen by type: 0 is voice, 1 invert, 2 notification and 3
 * replay. The label reads a green ON or a red OFF.
 */
using UnityEngine;
using Jalrinor.UI;
using Jalrinor.Scenes;
using Privedex.Constant;
using Jalrinor.Cs;

public class NGUIRadioToggle : MonoBehaviour {
	private UILabel text;
	public int type;
	
	private bool on;
	
	private MyEnvironment environment;

	void Awake(){
		text=GetComponentInChildren<UILabel>();
		
		environment=MyEnvironment.GetInstance();
		
		if(type==0){
			on=environment.Voice;
		}
		
		if(type==1){
			// Invert is stored as 1 for off and -1 for on; any value other than 1 counts as on
			// here.
			on=environment.Invert==1?false:true;
		}
		
		if(type==2){
			on=environment.Notifacation;
		}
		
		if(type==3){
			on=environment.Replay;
		}
		
		if(on){
			text.text="ON";
			text.color=new Color(0,1,0);
		}else{
			text.text="OFF";
			text.color=new Color(1,0,0);
		}
	}

	public void Click(){
		on=!on;
		
		if(type==0){
			environment.Voice=on;
			
			// Voice also toggles the audio manager directly.
			SingletonScript<AudioManager>.Instance.Toggle();
		}
		
		if(type==1){
			environment.Invert=on?-1:1;
		}
		
		if(type==2){
			environment.Notifacation=on;
		}
		
		if(type==3){
			environment.Replay=on;
		}
		
		if(on){
			text.text="ON";
			text.color=new Color(0,1,0);
		}else{
			text.text="OFF";
			text.color=new Color(1,0,0);
		}
	}
}

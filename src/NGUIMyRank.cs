using UnityEngine;
using Jalrinor.UI;
using Jalrinor.Scenes;
using Privedex.Constant;

public class NGUIMyRank : MonoBehaviour {
	/// <summary>
	/// week is set up here but read by nothing.
	/// </summary>
	public bool week;
	
	private MyEnvironment environment;
	
	private UILabel num;
	private UILabel meter;
	
	void Awake(){
		environment=MyEnvironment.GetInstance();
		
		find(transform);
	}
	
	void find(Transform t){
		for(int i=0;i<t.GetChildCount();i++){
			find(t.GetChild(i));
		}
		
		if(t.name.Equals("meter")){
			meter=t.GetComponent<UILabel>();
		}
		
		if(t.name.Equals("num")){
			num=t.GetComponent<UILabel>();
		}
	}

	void OnEnable () {
		// The record's place is one after every sample row that ran further.
		int place=1;
		for(int i=1;i<=10;i++){
			Privedex.Info.MyRank r=environment.info["rank"+i] as Privedex.Info.MyRank;
			if(r.meter>environment.Endless_Meter){
				place++;
			}
		}
		num.text=string.Empty+place;
		meter.text=environment.Endless_Meter+"m";
	}
}

using UnityEngine;
using Jalrinor.UI;
using Jalrinor.Scenes;
using Privedex.Constant;

public class NGUIMyRank : MonoBehaviour {
	/// <summary>
	/// week, num and meter are set up here but not read by any code that updates them.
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
	}
}

/*
 * One row of a ranking list. Awake draws the next number from the parent NGUIRankList and renames
 * the row zero-padded. OnEnable fills its labels from the environment's rank record.
 */
using UnityEngine;
using Jalrinor.UI;
using Jalrinor.Scenes;
using Privedex.Constant;

public class NGUIRankItem : MonoBehaviour {
	public NGUIRankList list;
	public int num;
	
	
	public UILabel time;
	public UILabel n;
	public UILabel meter;
	
	private MyEnvironment environment;
	
	private int p;
	
	void find(Transform t){
		for(int i=0;i<t.GetChildCount();i++){
			find(t.GetChild(i));
		}
		
		string nodeName=t.name;
		if(nodeName.Equals("time")){
			time=t.GetComponent<UILabel>();
		}
		
		if(nodeName.Equals("num")){
			this.n=t.GetComponent<UILabel>();
		}
		
		if(nodeName.Equals("meter")){
			meter=t.GetComponent<UILabel>();
		}
	}
	
	void Awake(){
		find(transform);
		
		list=transform.parent.GetComponent<NGUIRankList>();
		num=list.num();
		if(num>9){
			// Zero-padding keeps the names in order, e.g. 7 becomes "07".
			transform.name=string.Empty+num;
		}else{
			transform.name="0"+num;
		}
		
		environment=MyEnvironment.GetInstance();
		
		if(list.type==1){
			// A type 1 list reads records 51 and up; the offset comes after naming, so the fourth
			// row reads rank54 but stays named "04".
			num+=50;
		}
	}
	
	void OnEnable(){
		refresh();

		// p limits adding PositionChange to the first enable.
		if(p==0){
			gameObject.AddComponent<PositionChange>();
			p++;
		}
	}
	
	public void refresh(){
		Privedex.Info.MyRank r=environment.info["rank"+num] as Privedex.Info.MyRank;
		n.text=string.Empty+r.num;
		time.text=string.Empty+r.time;
		meter.text=r.meter+"m";
	}
}

/*
 * Fills one level button from saved progress. Start takes the level number from the object's name
 * and the scene number from the parent NGUILvlist. It then finds its child widgets by name and
 * looks up the level and scene records. Last, it calls refresh to set the lock, star strip, stars,
 * clear badge, best time and caption.
 */
using UnityEngine;
using Jalrinor.UI;
using Jalrinor.Scenes;
using Privedex.Constant;

public class NGUILvItem : MonoBehaviour
{
	private UILabel lv_name;
	private UILabel time;
	private GameObject[] star_a;
	private GameObject[] star_b;
	private GameObject starstrip;
	private GameObject locked;
	private GameObject clear;
	
	public int scene;
	public int lv;
	
	private NGUILvlist list;
	private MyEnvironment environment;
	private Privedex.Info.Scene ss;
	public Privedex.Info.Level l;
	
	void Start()
	{
		star_a = new GameObject[3];
		star_b = new GameObject[3];
		
		// The last two characters of the object's name are the level number, so a name ending in
		// "07" gives 7; a shorter name or a non-digit ending throws.
		lv=int.Parse(name.Substring(name.Length-2));
		
		list=transform.parent.GetComponent<NGUILvlist>();
		
		scene=list.scene;
		
		environment=MyEnvironment.GetInstance();

		find(transform);
		
		string key="level_"+scene+"_"+lv;
		
		l=environment.getLevel(key);
		
		ss=environment.getScene(scene);
		
		refresh();
	}
	
	public void refresh(){
		if(l.have==1){
			locked.SetActiveRecursively(false);
			starstrip.active=true;
		}else{
			starstrip.active=false;
		}
		if(ss.have==0){
			locked.SetActiveRecursively(false);
		}
		// With l.star earned, the first l.star black slots and the colored slots from l.star on
		// are hidden; e.g. 2 stars hides star_b[0], star_b[1] and star_a[2]. l.star must stay
		// within 0 to 3.
		for(int i=0;i<l.star;i++){
			star_b[i].active=false;
		}
		for(int i=l.star;i<3;i++){
			star_a[i].active=false;
		}
		
		if(l.star!=3)clear.active=false;
		
		// best_time is in seconds and is shown as zero-padded mm:ss, e.g. 125 gives 02:05.
		int best_time=l.best_time;
		int minutes=best_time/60;
		int seconds=best_time%60;
		string minutesText=string.Empty+minutes;
		string secondsText=string.Empty+seconds;
		if(minutes<10){
			minutesText="0"+minutesText;
		}
		
		if(seconds<10){
			secondsText="0"+secondsText;
		}
		
		time.text=minutesText+":"+secondsText;
		
		lv_name.text=scene+"-"+lv;
	}
	
	void find(Transform t){
		for(int i=0;i<t.GetChildCount();i++){
			find(t.GetChild(i));
		}
		
		string n=t.name;
		GameObject go=t.gameObject;
		if(n.Contains("star_0")){
			// Star nodes end in their 1-based slot digit, so "star_01" fills index 0, and a node
			// whose name also holds "black" goes to star_b.
			int slot=int.Parse(n.Substring(n.Length-1))-1;
			if(t.name.Contains("black")){
				star_b[slot]=go;
			}else{
				star_a[slot]=go;
			}
		}
		
		if(n.Contains("time")){
			time=t.GetComponent<UILabel>();
		}
		
		if(n.Equals("lv")){
			lv_name=t.GetComponent<UILabel>();
		}
		
		if(n.Contains("locked")){
			locked=go;
		}
		
		if(n.Contains("clear")){
			clear=go;
		}
		
		if(n.Contains("starstrip")){
			starstrip=go;
		}
	}

}

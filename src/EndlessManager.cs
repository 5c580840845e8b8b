/*
 * Runs the endless mode. Start loads forty level prefabs, ten from each scene folder 1 to 4, plus
 * four backgrounds; restart clears the run and lays the first level. next picks a level from the
 * current scene, marks it used in the biaoji bitmask, places it at -x and links the previous
 * level's end to it. x then grows by the level's Length. Update keeps the best distance as the
 * meter, sorts checkpoints 15 frames after a level is added, and recycles backgrounds aa, bb and
 * cc as the player passes cc.
 */
using UnityEngine;
using Privedex.Constant;
public class EndlessManager : MonoBehaviour {
	private GameController game;
	
	
	private MyEnvironment  environment;
	
	private GameObject[] list;
	
	private GameObject[] background;
	public GameObject p;
	
	public float x;
	
	
	public PlatForm start;
	
	public GameObject bb,aa,cc;
	
	private int b_index=0;
	
	public UILabel meter;
	int count=50;
	
	int n=9;
	
	int b_num=0;
	float b_x=-168;
	
	int num=0;
	
	GameObject lv;
	int scene;
	
	public int me=0;
	int d=0;
	long biaoji=0;
	public Flag flag;
	public bool win=false;
	
	
	
	/// <summary>
	/// Stores me as the record only when it beats Endless_Meter; a tie counts as a fail.
	/// </summary>
	public void over(){
		
		if(environment.Endless_Meter<me){
			environment.Endless_Meter=me;
			win=true;
			game.audio.Win();
		}else{
			win=false;
			game.audio.Fail();
		}
	}
	
	public void restart(){
		biaoji=0;
		d=0;
		me=0;
		b_index=0;
		meter.text=""+me;
		if(aa)Destroy(aa);
		if(bb)Destroy(bb);
		if(cc)Destroy(cc);
		if(lv)Destroy(lv);
		b_num=1;
		
		lv=new GameObject("lv");
		
		p=null;
		
		x=game.Start_Platform.GetComponent<Attribute>().Length;
		
		game.resets=null;
		game.last_r=null;
		
		p=next();
		start.next=p.GetComponent<Attribute>().start;
		
		
		bb=nextBackground();
		cc=nextBackground();
	}
	void Start () {
		game=GameObject.Find("GameController").GetComponent<GameController>();
		game.replay_switch = false;
		
		environment=MyEnvironment.GetInstance();
		list=new GameObject[100];
		background=new GameObject[12];
		
		for(int i=1; i<=4; ++i){
			for(int j=0; j<10; ++j){
				list[num++]=(GameObject) Resources.Load("Scenes/"+i+"/lv_"+(j+1));
			}
		}
		
		for(int i=0; i<4; ++i){
			background[i]=(GameObject) Resources.Load("Scenes/"+(i+1)+"/Background");
		}
		restart();
		
		Instantiate((GameObject)Resources.Load("Scenes/1/Start_Terrain"));
	}
	public void Update(){
		
		// Whole-unit x offset from the start position in either direction: an offset of -12.4
		// floors to -13 and reads 13.
		int len=Mathf.Abs( Mathf.FloorToInt(game.playerController.transform.position.x-game.Start_Position.position.x));
		if(len>me){
			me=len;
			meter.text=me+"m";
		}
		if(count<15){
			count++;
			if(count==15){
				game.cp.sort();
			}
		}
		
		// Backgrounds sit 168 units apart toward -x, so reaching cc drops the oldest and spawns
		// one further along.
		if(game.playerController.transform.position.x<=cc.transform.position.x){
			if(aa!=null)Destroy(aa);
			aa=bb;
			bb=cc;
			cc=nextBackground();
		}
		
	}
	public GameObject nextBackground(){
		b_index++;
		// b_index cycles 1, 2, 3, 0, so the first background built comes from scene 2.
		b_index=b_index%4;
		GameObject bg=(GameObject) Instantiate(background[b_index]);
		
		
		
		bg.transform.position=new Vector3(b_num*b_x,0,0);
		b_num++;
		return bg;
	}
	public GameObject next(){
		if(d==40){
			d=0;
			biaoji=0;
		}
		// Random.Range excludes its upper bound, so d 0 to 3 allows m 0 to 8 and d 36 to 39 forces
		// m 0. d and the used mask reset every 40 levels.
		int m=Random.Range(0,9-d/4);
		d++;
		if(p==null)
		{
			m=0;
		}else{
			
			// Steps to the (m+1)th level of this scene whose bit in biaoji is clear: scene 1 with
			// bits 10 and 11 used and m 0 picks index 12.
			int z=scene*10-1;
			for(int i=0; i<=m; ++i){
				z++;
				while( (biaoji&(1L<<z))!=0){
					z++;
				}
			}
			biaoji+=1L<<z;
			m=z;
		}
		scene++;
		scene=scene%4;
		n=m;
		game.cp.Clear();
		GameObject level=(GameObject) Instantiate(list[m]);
		level.transform.parent=lv.transform;
		level.name=""+m;
		level.transform.position=x*new Vector3(-1,0,0);
		x+=level.GetComponent<Attribute>().Length;
		count=0;
		if(p!=null)p.GetComponent<Attribute>().end.next=level.GetComponent<Attribute>().start;
		return p=level;
	}
}

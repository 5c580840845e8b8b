/*
 * Controls the spawned physics copy of the character. In Awake it tags each collider in its
 * hierarchy with a BodyTrigger2 that points back here, and finds named bones. Unless game.low is
 * set, it also joins to the body bone through a FixedJoint and prepares the hit and landing
 * effects. In gogogo, while root's ThirdPersonController has control, the copy follows root's pose
 * with velocities zeroed, or hands off through car.trigger on a collision. Otherwise it plays
 * landing and hit feedback and returns control once it settles over layer 16 ground. It also lifts
 * itself when stuck across pitfall, and calls Relive after 5 seconds.
 */
using UnityEngine;


public class CarController2 : MonoBehaviour {
	
	
	public GameObject body;
	public int collision;
	
	public float time;
	
	public GameObject root;
	
	public Transform xiong;
	
	public Transform platform;
	public Transform hand;
	
	public GameController game;
	
	public GameObject pitfall;
	
	public GameObject  hurt_effect;
	public GameObject  landed_effect;
	
	/// <summary>
	/// Seconds since the last expression shown during a collision; it resets to 0 after passing
	/// 1.5, so showExpression fires again.
	/// </summary>
	float count;
	
	public bool landed;
	
	public ThirdPersonController car;
	public bool heavy;
	private AudioManager audio;
	
	/// <summary>
	/// Depth-first walk. Only objects with a collider get a BodyTrigger2 and can become body, hand
	/// or xiong by exact bone name.
	/// </summary>
	void find(Transform t){
		if(t.collider!=null){
			if(t.GetComponent<BodyTrigger2>()==null) t.gameObject.AddComponent<BodyTrigger2>();
			t.GetComponent<BodyTrigger2>().car=this;
			if(t.name.Equals("Bip001")){
				body=t.gameObject;
			}
			if(t.name.Equals("Bip001 L Hand")){
				hand=t;
			}
			if(t.name.Equals("Bip001 Spine1")){
				xiong=t;
			}
		}
		for(int i=0; i<t.GetChildCount(); ++i){
			find(t.GetChild(i));
		}
		
	}
	
	public bool first=true;
	public bool zhuang=true;
	Privedex.Constant.MyAchievement  achievement=Privedex.Constant.MyAchievement.GetInstance();
	
	void Awake () {
		find(transform);
		game=GameController.instance;
		if(!game.low){
			// Depends on find having set body and on game already being assigned.
			GetComponent<FixedJoint>().connectedBody = body.rigidbody;
		}
		landed=false;
		pitfall=null;
		
		collision=0;
		
		time=0;
		first=true;
		zhuang=false;
		
		
		if(!game.low){
			hurt_effect =game.InitResources("Effects/HurtEffect");
			landed_effect=game.InitResources("Effects/LandedEffect");
			landed_effect.SetActiveRecursively(false);
			hurt_effect.SetActiveRecursively(false);
		}
		
		car= root.GetComponent<ThirdPersonController>();
	}
	void Start(){
		audio=Jalrinor.Cs.SingletonScript<AudioManager>.Instance;
		
	}
	
	public void hurt(Vector3 position){
		if(game.low) return ;
		hurt_effect.transform.position=position;
		hurt_effect.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Copies world position and rotation recursively, pairing children by index.
	/// </summary>
	public void copy(Transform a, Transform b){
		a.position=b.position;
		a.rotation=b.rotation;
		if(a.childCount!=0){
			for(int i=0; i<a.childCount; ++i){
				copy(a.GetChild(i), b.GetChild(i));
			}
		}
	}
	/// <summary>
	/// Stops horizontal motion of this object only and keeps its vertical velocity; its children go
	/// through clean, which zeroes everything.
	/// </summary>
	public void clean2(Transform a){
		
		if(a.gameObject.rigidbody!=null)
		{
			a.gameObject.rigidbody.velocity=new Vector3(0,a.gameObject.rigidbody.velocity.y,0);
			a.gameObject.rigidbody.angularVelocity=Vector3.zero;
		}
		
		if(a.childCount!=0){
			for(int i=0; i<a.childCount; ++i){
				clean(a.GetChild(i));
			}
		}
	}
	public void clean(Transform a){
		
		if(a.gameObject.rigidbody!=null)
		{
			a.gameObject.rigidbody.velocity=Vector3.zero;
			a.gameObject.rigidbody.angularVelocity=Vector3.zero;
		}
		
		if(a.transform.childCount!=0){
			for(int i=0; i<a.transform.childCount; ++i){
				clean(a.transform.GetChild(i));
			}
		}
	}
	
	/// <summary>
	/// The squared-speed limit of 0.2 means speeds up to about 0.45 count as still; an object
	/// without a rigidbody always counts as static.
	/// </summary>
	bool isStatic(Transform a){
		if(a.rigidbody!=null){
			if(a.rigidbody.velocity.sqrMagnitude>0.2){
				return false;
			}
		}
		return true;
	}
	public void LateUpdate () {
		
		
		
		
		// In low mode, or without a game, the copy only mirrors root with velocities zeroed, and a
		// nonzero collision calls playerDie.
		if(game==null||game.low ){
			if(collision!=0){
				game.playerDie();
			}
			copy(transform, root.transform);
			clean(transform);
			return;
		}
		gogogo();
	}
	
	
	
	public void gogogo(){
		if(car.isControllable){
			// time holds the last moment control was held, so Time.time - time below measures how
			// long control has been lost.
			time=Time.time;
		}
		if((!car.isControllable ||(car.isRestart && !root.animation.isPlaying)) && !game.isReplay){
			if(!landed){
				// Landing is detected once per loss of control, by a 0.3 unit downward ray from
				// xiong against layer 16; landed resets when control returns.
				if(Physics.Raycast(xiong.position,Vector3.down,0.3f,1<<16)){
					landed =true;
					landed_effect.transform.position=xiong.position;
					landed_effect.SetActiveRecursively(true);
					audio.Fall();
				}
			}
			
			if(collision!=0){
				if(heavy){
					audio.Impact();
				}else{
					audio.Punch();
				}
			}
			if(collision!=0){
				if(game.isReplay&&game.replay.ispause){
					return ;
				}
				// showExpression fires on the first colliding frame, and again each time count
				// wraps past 1.5 seconds.
				if(count==0){
					game.showExpression();
				}
				count+=Time.deltaTime;
				if(count>1.5 ){
					count=0;
				}
			}
			
			if(collision==0 && !(car.isControllable)){
				
				// Control returns when the copy is still right after a restart, or still after 0.1
				// s, or after 2 s in any case. Even then, a ray from 1 unit above the root's x or
				// the body's x, at the start position's z, must hit layer 16 within 100 units.
				if( (isStatic(transform)&& ( car.isRestart|| Time.time-time>0.1)) || Time.time-time>2){
					
					if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y+1, car.startPosition.position.z), Vector3.down, 100f, (1<<16))
					   || Physics.Raycast(new Vector3(body.transform.position.x, transform.position.y+1, car.startPosition.position.z), Vector3.down, 100f, (1<<16))){
						car.isControllable=true;
						
						car.isRestart=true;
						
						pitfall=null;
						
					}					
				}
			}else if(isStuck()){
				transform.position=transform.position+Vector3.up;
			}
			// After 5 s without control the player is revived, and the rest of this frame is
			// skipped.
			if(Time.time-time>5f){
				game.playerController.Relive();
				return ;
			}
			// Dropping below y -12 clears collision, so the settle check can run on later frames.
			if(body.transform.position.y<-12){
				collision=0;
			}
		}else{
			zhuang=false;
			count=0;
			
			landed=false;
			if(collision!=0){
				car.trigger();
				
				if(heavy){
					audio.Scream();
				}else{
					audio.Hit();
				}		  
				
				// Replays do not count toward Down_times.
				if(!game.isReplay)
					achievement.Down_times++;
			}else{
				heavy=false;
				pitfall=null;
				copy(transform, root.transform);
				clean(transform);
			}
		}
		
	}
	
	/// <summary>
	/// Returns true when at least one limb is at or above the top of pitfall's collider bounds and
	/// at least one is below: with the top at y 2, limbs at 2.3 and 1.5 count as stuck. Without a
	/// pitfall it returns false.
	/// </summary>
	bool isStuck(){
		bool above=false, below=false;
		BodyTrigger2[] limbs=GetComponentsInChildren<BodyTrigger2>();
		if(pitfall==null) return false;
		for(int i=0; i<limbs.Length; ++i){
			if(limbs[i].transform.position.y>=pitfall.collider.bounds.center.y+pitfall.collider.bounds.extents.y){
				above=true;	
			}else{
				below=true;
			}
		}
		return above&below;
	}
	
	
	
	
	
	/// <summary>
	/// Shifts the whole copy by a world offset; the offset is not scaled by time.
	/// </summary>
	public void move(Vector3 speed){
		transform.position=transform.position+speed;
	}
}

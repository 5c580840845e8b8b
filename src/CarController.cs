/*
 * Drives the player character from keyboard input. Arrow key presses and releases change a signed
 * counter whose sign sets run, retreat or idle speed and animation. Left Alt, or the body falling
 * below y 0, swaps in a physics copy loaded from the car2 resource, copies this pose onto it and
 * hides every renderer here. While collision is nonzero, Update copies the copy's pose back each
 * frame. The arise branch then stands the character up on collion_object and plays the get-up clip
 * before physics resumes. A rope reached through EndRope pins the character to it until Left
 * Control lets go.
 */
using UnityEngine;


public class CarController : MonoBehaviour {
	public GameObject body;
	
	public static CarController instance;
	
	public float sensitivity=20f;
	float p;
	public bool jump;
	
	float time;
	
	public int collision;
	
	float fromy;
	
	public GameObject rope;
	
	public bool withRope;                  
	
	bool justRope;
	
	
	float speed;
	
	
	/// <summary>
	/// Net count of direction keys: +1 for each right press or left release, -1 for each left press
	/// or right release.
	/// </summary>
	int move_status;
	
	
	
	float arisetime;
	
	bool squat;
	bool squattype;  //0 slowly   1 quickly
	
	
	/// <summary>
	/// Name of the clip last started through ChangeAnimationStatus; move compares against it so a
	/// clip is not restarted every frame.
	/// </summary>
	private string last_animation_status;
	
	void ChangeAnimationStatus(string name){
		animation.Play(name);
		last_animation_status=name;
	}
	private float jump_speed;
	private bool isJumping;
	public bool arise;
	private Vector3 body_position;
	
	void Awake () {
		instance=this;
		jump=true;
		time=0;
		collision=0;
		withRope=false;              
		justRope=false;
		
		speed=0;
		move_status=0;
		
		
		arisetime=0;
		
		squat=false;
		squattype=false;
		
		jump_speed=3f;
		
		arise=false;
		
		isJumping=false;
	}
	
	/// <summary>
	/// Recursively copies world position and local rotation from b onto a, pairing children by
	/// index, so both hierarchies need the same child layout.
	/// </summary>
	void copy(Transform a, Transform b){
		a.position=b.position;
		a.localRotation=b.localRotation;
		if(a.transform.childCount!=0){
			for(int i=0; i<a.transform.childCount; ++i){
				copy(a.transform.GetChild(i), b.transform.GetChild(i));
			}
		}
	}
	
	public void restart(){
		
		ChangeAnimationStatus("movement_await");
		body.transform.position=new Vector3(3,1.3f,0);
		
		
		this.gameObject.transform.position=new Vector3(3,1.3f,0);
		this.gameObject.transform.localScale= new Vector3(1, 1, 1);
		this.gameObject.transform.eulerAngles= new Vector3(0, 90, 0);
		
		jump=true;
		arise=false;
		withRope=false;
		rigidbody.isKinematic=false;
		EnAble(true,transform);
		collision=0;
	}
	
	
	
	/// <summary>
	/// Runs at most once until collision is reset. The pose and root are written onto the loaded
	/// asset before Instantiate, so the clone starts in this character's current pose with root
	/// pointing back here.
	/// </summary>
	public void trigger(){
		if(collision!=0) return ;
		collision++;
		GameObject car2=(GameObject) Resources.Load("car2");
		copy(car2.transform, gameObject.transform);
		car2.GetComponent<CarController2>().root=gameObject;
		leap=(GameObject)Instantiate(car2);
		EnAble(false, transform);
		
		
	}
	
	GameObject leap ;
	public GameObject collion_object;
	public GameObject left_foot;
	public GameObject right_foot;
	float jump_from_y;
	/// <summary>
	/// Recursively shows or hides every renderer under a; objects without a renderer are skipped,
	/// but their children are still visited.
	/// </summary>
	public void EnAble(bool t, Transform a){
		if(a.renderer!=null){
			a.renderer.enabled=t;
		}
		if(a.transform.childCount!=0){
			for(int i=0; i<a.childCount; ++i){
				EnAble(t,a.GetChild(i));
			}
		}
	}
	
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.LeftAlt)){
			trigger();
		}
		if(Input.GetKeyDown(KeyCode.LeftArrow)){
			move_status--;
		}
		if(Input.GetKeyUp(KeyCode.RightArrow)){
			move_status--;
		}
		if(Input.GetKeyUp(KeyCode.LeftArrow)){
			move_status++;
		}
		if(Input.GetKeyDown(KeyCode.RightArrow)){
			if(justRope) justRope=false;
			else move_status++;
		}
		// While the physics copy exists, this character mirrors its pose and skips all movement;
		// arise is primed for the get-up once collision clears.
		if(collision!=0){
			animation.Stop();
			copy(transform, leap.transform);
			arise=true;
			return;
		}
		
		if(arise){
			// The first pass, with the arise clip not yet playing, records the time, stands the
			// character upright, makes it kinematic and places it. Later passes wait more than 1
			// second before handing it back to physics.
			if(gameObject.transform.position.y > 0f){
				if(animation.IsPlaying("movement_arise")){
					if(Time.time-arisetime>1){
						arise=false;
						rigidbody.isKinematic=false;
					}
				}else{
					arisetime=Time.time;
					transform.eulerAngles=new Vector3(0,90,0);													 
					rigidbody.isKinematic=true;
					
					// Clamps the get-up x to within 0.5 of collion_object's edges, with
					// localScale.x as its width: center 10 and scale 6 give the range 7.5 to 12.5.
					if(body.transform.position.x<collion_object.transform.position.x-collion_object.transform.localScale.x/2+0.5){
						transform.position=new Vector3(collion_object.transform.position.x-collion_object.transform.localScale.x/2+0.5f, 0.65f,0);
					}else if(body.transform.position.x>collion_object.transform.position.x+collion_object.transform.localScale.x/2-0.5){
						transform.position=new Vector3(collion_object.transform.position.x+collion_object.transform.localScale.x/2-0.5f, 0.65f,0);
					}else{
						transform.position=new Vector3(body.transform.position.x, 0.65f,0);
					}
					ChangeAnimationStatus("movement_arise");
				}
				return ;
			} 
		}
		// A fall below y 0 causes the same swap as Left Alt.
		if(body.transform.position.y<0){
			trigger();
		}
		
		move();
		
		if(isJumping){
			Jump();
		}
		// While holding the rope, the character is set to the rope's position and shown idle every
		// frame.
		if (withRope) {
			this.gameObject.transform.position = rope.transform.position;
			
			ChangeAnimationStatus("movement_await");
			
			if (Input.GetKeyDown(KeyCode.LeftControl)) {
				withRope = false;
				jump=false;
				// Stamping EndRope's time and justrope blocks a new grab for about 1 second.
				rope.GetComponent<EndRope>().time=Time.time;
				rope.GetComponent<EndRope>().justrope=true;
				// Letting go of the rope counts as pressing right, so the character keeps running
				// forward until the next right press takes its place.
				move_status++;
				justRope=true;
			}
		}
	}
	/// <summary>
	/// A squat while jump is true freezes all movement; the squat-start clip plays once, when
	/// squattype is set.
	/// </summary>
	void move(){
		if(squat&&jump){
			if(squattype){
				ChangeAnimationStatus("movement_squat_start");
				squattype=false;
			}
			return ;
		}
		
		
		
		
		
		// Speed is 3 units per second forward and -2 back; clips switch only while jump is true
		// and no physics copy exists.
		if (move_status > 0) {
			speed = 3;
			
			
			if(last_animation_status !="movement_run"&& jump && collision==0) {
				animation.Stop();
				ChangeAnimationStatus("movement_run");
			}
		}
		if(move_status<0){
			speed=-2;
			
			if(last_animation_status !="movement_retreat"&& jump && collision==0) {
				
				
				animation.Stop();
				ChangeAnimationStatus("movement_retreat");
			}
		}
		
		if (move_status == 0){
			speed=0;
			if(last_animation_status !="movement_await"&&jump&& collision==0){
				animation.Stop();
				ChangeAnimationStatus("movement_await");
				// Going back to idle also snaps z to 0.
				gameObject.transform.position=new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,0);														  
			}
		}
		if (move_status !=0 && collision==0){														   
			gameObject.transform.position =new Vector3(gameObject.transform.position.x+speed*Time.deltaTime,gameObject.transform.position.y,gameObject.transform.position.z);
		}
	}
	public void Jump(){
		isJumping=false;
		
	}
	
	/// <summary>
	/// Returns true when every contact's y is within 0.1 of the first one: 1.00 and 1.08 pass, but
	/// 1.00 and 1.15 fail. An empty array throws at contacts[0].
	/// </summary>
	public bool Stand(ContactPoint[] contacts){
		float firstY=contacts[0].point.y;
		for(int i=1; i<contacts.Length; ++i){
			if(Mathf.Abs(contacts[i].point.y-firstY)>0.1) return false;
		}
		return true;
	}
	
	void OnTriggerEnter(Collider c){
		isJumping=false;
		
	}
	
}

/*
 * Places the camera each LateUpdate. It holds fixed close-ups on failure or win; otherwise it
 * follows along the camera point car.cp. With a point, the look-at height is interpolated by the
 * target's x between cp and its next or last point, and distance eases toward that point's
 * distance. Without one, it sits at x+0.4 and z+7 from the target at a damped height. reset snaps
 * to the current point's framing.
 */
using UnityEngine;

[AddComponentMenu ("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {
	
	// The target we are following
	
	public Transform target;
	
	private bool begin;
	
	private float currentHeight;
	private float currentX;
	private float currentZ;
	
	private float currentRotationAngle;
	// The distance in the x-z plane to the target
	
	public Vector3 distance= new Vector3(1f,3f,7f);
	// the height we want the camera to be above the target
	private float wantedHeight;
	
	private float wantedX;
	private float wantedZ;
	public ThirdPersonController car;
	
	private float heightDamping = 10f;
	private float rotationDamping = 3f;
	
	private int count;
	public Vector3 targetDistance;
	public float kDelta=0.17f;
	Vector3 distanceStep=Vector3.zero;
	public GameController game;
	
	/// <summary>
	/// Offsets and Euler angles for the win and fail shots, used only when game.low is off.
	/// </summary>
	Vector3 win=new Vector3(-1.2f,1.2f,2.92f);
	Vector3 fail=new Vector3(0.5f,1.25f,3f);
	Vector3 winR =new Vector3(0,180,0);
	Vector3 failR =new Vector3(0,210,0);
	public void Start(){
		// Target is the player's body, with the player transform as fallback.
		transform.parent=null;
		game=GameController.instance;
		if(game.replay!=null){
			game.replay.add(gameObject);
		}
		game.camera=this;
		car=game.playerController;
		target=car.body;
		count=0;
		
		if (target == null){
			target = game.playerController.transform;
		}
	}
	
	
	public void LateUpdate () {
		if(game && game.isReplay) return ;
		if(!game.low){
			if(car.failed){
				transform.position=car.transform.position+fail;
				transform.eulerAngles=failR;
				return ;
			}else if(car.win){
				transform.position=car.transform.position+win;
				transform.eulerAngles=winR;
				return ;
			}
		}
		if(car.splash) return ;
		if(car.cp!=null){
			float targetx=target.position.x,targety=target.position.y;
			// Past cp, the slope runs toward cp.last and uses last's distance; before cp, it runs
			// toward cp.next and uses cp's own distance.
			if(car.transform.position.x>=car.cp.transform.position.x){
				if(car.cp.last==null){
					targety=car.cp.transform.position.y;
				}else{
					float dx=car.cp.last.transform.position.x-car.cp.transform.position.x;
					float dy=(car.cp.last.transform.position.y-car.cp.transform.position.y);
					// With cp at (10, 2), last at (0, 0) and target x 15: dx is -10, dy is -2, and
					// targety is 5/-10*-2+2 = 3.
					targety=(targetx-car.cp.transform.position.x)/dx*dy+car.cp.transform.position.y;
					// A new target distance restarts the easing with a step of one twentieth of
					// the gap.
					if(targetDistance!=car.cp.last.distance){
						count=0;
						targetDistance=car.cp.last.distance;
						distanceStep=(targetDistance-distance)/20f;
					}
				}
			}else{
				if(car.cp.next==null){
					targety=car.cp.transform.position.y;
					if(targetDistance!=car.cp.distance){
						count=0;
						targetDistance=car.cp.distance;
						distanceStep=(targetDistance-distance)/20f;
					}
				}else{
					float dx=car.cp.next.transform.position.x-car.cp.transform.position.x;
					float dy=(car.cp.next.transform.position.y-car.cp.transform.position.y);
					// With the target exactly at cp's x, targety keeps the target's own y.
					if(car.cp.transform.position.x!=targetx)
						targety=(targetx-car.cp.transform.position.x)/dx*dy+car.cp.transform.position.y;
					if(targetDistance!=car.cp.distance){
						count=0;
						targetDistance=car.cp.distance;
						distanceStep=(targetDistance-distance)/20f;
					}
				}
			}
			// Easing continues only while a step brings distance closer. Otherwise distance snaps
			// to the target, and count 1 stops stepping until the target distance changes. A gap
			// of (0,0,2) moves 0.1 per frame for 20 frames.
			if(count==0&&Vector3.Distance(distance+distanceStep, targetDistance)<Vector3.Distance(distance, targetDistance))
						distance+=distanceStep;
			else {
				distance=targetDistance;
				count=1;
			}
			
			currentHeight=transform.position.y;
			currentZ=transform.position.z;
			currentX=transform.position.x;
			
			wantedHeight =targety+distance.y;
			wantedX=target.position.x+distance.x;
			wantedZ=target.position.z+distance.z;
			
			// Mathf.Lerp clamps t to 1, so these take the wanted values outright.
			currentHeight=Mathf.Lerp(currentHeight,wantedHeight,40f);
			currentX=Mathf.Lerp(currentX,wantedX,40f);
			currentZ=Mathf.Lerp(currentZ,wantedZ,40f);
			
			transform.position=new Vector3(currentX,currentHeight,wantedZ);
			// Aims at the target's x and z, but at the path height targety.
			transform.LookAt(new Vector3(target.position.x, targety, target.position.z));
			
		}else{
			if (!target)
				return;
			float wantedRotationAngle = target.eulerAngles.y;
			// Fallback without a camera point: height eases toward target y plus distance.y at a
			// rate of deltaTime each frame.
			wantedHeight = target.position.y + distance.y;
			
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);
			
			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, Time.deltaTime);
			// Convert the angle into a rotation
			
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
			
			float posx=target.position.x+0.4f;
			posx= Mathf.Lerp (transform.position.x, target.position.x+0.4f, heightDamping * Time.deltaTime);
			transform.position= new Vector3(target.position.x+0.4f, currentHeight, target.position.z+7);
			
			transform.LookAt (target);
		}
		
	}
	
	
	/// <summary>
	/// Snaps with no easing: distance is set at once, and count 30 stops LateUpdate from stepping
	/// until the target distance changes.
	/// </summary>
	public void reset(){
		if(car.cp!=null){
			float targetx=target.position.x,targety=target.position.y;
			count=30;
			if(car.cp.next==null){
				targety=car.cp.transform.position.y;
				targetDistance=car.cp.distance;
			}else{
				float dx=car.cp.next.transform.position.x-car.cp.transform.position.x;
				float dy=(car.cp.next.transform.position.y-car.cp.transform.position.y);
				if(car.cp.transform.position.x!=targetx)
					targety=(targetx-car.cp.transform.position.x)/dx*dy+car.cp.transform.position.y;
				targetDistance=car.cp.distance;
			}
			
			distance=targetDistance;
			transform.position=car.transform.position+distance;	
			
			// x and z come from the car position plus distance; y is replaced by the path height
			// plus distance.y.
			transform.position=new Vector3(transform.position.x, targety+distance.y, transform.position.z);
			transform.LookAt(new Vector3(target.position.x, targety, target.position.z));
		}
	}
	
}

/*
 * Tracks physics collisions on one ragdoll limb and feeds them to a CarController2. A limb's first
 * hit may hurt the character and push the body back according to the obstacle. Update returns the
 * limb's unit of car.collision once its contacts end or it comes to rest. While any limb is hit,
 * Update also holds jointed limbs at their starting distance. OnCollisionExit removes contacts
 * recorded on entry.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Per-limb collision tracker that shares the count car.collision; each limb adds at most one to it
/// while counted is set.
/// </summary>
public class BodyTrigger2 : MonoBehaviour {

	public CarController2 car;
	/// <summary>
	/// Contacts this limb holds; t lists their transforms, one entry per enter.
	/// </summary>
	private int collision=0;

	bool counted;

	public List<Transform> t;

	public Transform target;
	float distance;

	// Use this for initialization
	void Start () {
		if(name.Contains("Spine1")){
			car.xiong = transform;
		}
		counted=false;
		t=new List<Transform> ();

		// Jointed limbs record the connected body and their starting distance to it.
		if (GetComponent<CharacterJoint>() != null) {
			target = GetComponent<CharacterJoint>().connectedBody.transform;
			distance = Vector3.Distance(target.position, transform.position);
		}
	}

	// Update is called once per frame
	void Update () {

		if (car.collision == 0) {
			counted = false;
			collision = 0;
			t.Clear();
		}

		// Squared speeds below 0.1, about 0.32 in magnitude, count as at rest and clear the
		// contacts without exit events.
		if (rigidbody.angularVelocity.sqrMagnitude < 0.1) {
			if (rigidbody.velocity.sqrMagnitude < 0.1) {
				if (collision > 0) {
					collision = 0;
					t.Clear();
				}

			}
		}
		// Gives back this limb's unit once its contacts are gone, never taking car.collision below
		// zero.
		if (counted) {
			if (collision==0)
			{
				if(car.collision==0)
				{
					counted=false;
				}
				else{
					car.collision--;
					counted=false;
				}
			}
		}

		// Pulls a drifting limb back along its current direction: with distance 0.5, target at the
		// origin and the limb at (0, 1, 0), it moves to (0, 0.5, 0).
		if (target != null) {
			if (car.collision != 0) {
				if (Vector3.Distance(target.position, transform.position) != distance) {
					transform.position = target.position+ (transform.position - target.position).normalized * distance;
				}
			}
		}
	}


	public void OnCollisionEnter(Collision collisionInfo)
	{

		ContactPoint hitPoint = collisionInfo.contacts[0];
		// Landing on an ElasticBall from above is passed on as a controller hit instead of
		// counting.
		if (collisionInfo.gameObject.GetComponent<ElasticBall> () != null && car.car.isControllable) {
			if(hitPoint.normal.y > 0.5f)
			{

				car.car.OnControllerColliderHit(collisionInfo.collider);
				return;
			}
		}

		// With tan above zero the hit counts and lifts the body by 0.3, but nobody is hurt.
		if (car.car.tan > 0) {

			if (!counted) {
				car.car.move(Vector3.up * 0.3f);
				car.collision++;
				car.first=false;
				counted=true;
			}
			t.Add(collisionInfo.gameObject.transform);
			collision++;
			return;
		}

		// Starts a Drop when the hit is on the platform's right half with the hand above its top
		// edge, once per platform.
		if (car.root.animation.IsPlaying ("drop") 
		    && collisionInfo.gameObject.GetComponent<StandPlatform>() != null) {
			if(hitPoint.point.x > collisionInfo.collider.bounds.center.x)
			{
				if(car.hand.position.y > (collisionInfo.collider.bounds.center.y + collisionInfo.collider.bounds.extents.y)) {
					if(!car.root.GetComponent<ThirdPersonController>().isDrop && car.root.GetComponent<ThirdPersonController>().platform != collisionInfo.gameObject){
						car.platform = collisionInfo.transform;
						car.root.GetComponent<ThirdPersonController>().isDrop = true;
						car.root.GetComponent<ThirdPersonController>().platform = collisionInfo.gameObject;
						car.root.GetComponent<ThirdPersonController>().Drop();

					}
					return;
				}
			}
		}

		// && binds tighter than ||, so this ignores hits on the current platform, hits whose
		// normal points up, and non-FloatPlatform children of lastplatform while both platforms
		// are set.
		if (collisionInfo.gameObject.GetComponent<FloatPlatform> () == null 
		    &&car.root.GetComponent<ThirdPersonController> ().platform != null 
		    &&car.root.GetComponent<ThirdPersonController> ().lastplatform != null
		    &&collisionInfo.transform.parent == car.root.GetComponent<ThirdPersonController> ().lastplatform.transform
		    ||(collisionInfo.gameObject == car.root.GetComponent<ThirdPersonController> ().platform 
		   || hitPoint.normal.y > 0.5f)) {
			return;
				}
		if (collisionInfo.gameObject.layer == 16 && gameObject.name.Contains("Calf")) {
			return;
				}
		if(car.car.whosyourdaddy)
		{
			return;
		}
		// zhuang lets only one knock-back apply until it is cleared.
		if (!car.zhuang) {
			if(collisionInfo.transform.parent != null) {
				if(collisionInfo.transform.parent.name.Contains("PullCube")) {

					car.body.rigidbody.velocity+=new Vector3(0,0,50);
					car.transform.position += new Vector3(0,0,0.5f);
					car.heavy=true;
				}
				if(collisionInfo.transform.parent.name.Contains("SO_Ball")) {
					
					car.body.rigidbody.velocity+=new Vector3(0,0,hitPoint.normal.z*50);
					if(hitPoint.normal.z > 0.1)
						car.heavy=true;
					car.transform.position += 
						new Vector3(hitPoint.normal.x * 0.05f,0,hitPoint.normal.z * 0.05f);
				}

			}
			if(collisionInfo.gameObject.name.Contains("door")){
				car.body.rigidbody.velocity+=new Vector3(hitPoint.normal.x*20,0,hitPoint.normal.z*20);
				car.heavy = true;
				car.transform.position += 
					new Vector3(hitPoint.normal.x * 0.05f,0,hitPoint.normal.z * 0.05f);
			}
			car.zhuang=true;		
		}
		// Only a hit while the shared count is zero calls hurt; every limb's first hit still adds
		// one.
		if (!counted) {
			
			if(car.collision == 0 && !car.car.whosyourdaddy){
				car.hurt(hitPoint.point);
			}


			car.collision++;
			car.first=false;	
			counted=true;
		}
		if(collisionInfo.gameObject.name.Equals("Pitfall")) {
			car.pitfall=collisionInfo.gameObject;
		}

		t.Add(collisionInfo.gameObject.transform);
		collision++;
	}
	
	public void OnCollisionStay(Collision collisionInfo)
	{
			}
	
	
	public void OnCollisionExit(Collision collisionInfo)
	{

		// An object entered twice is listed twice and needs two exits.
		if (t.Contains (collisionInfo.gameObject.transform)) {
			collision--;
			t.Remove (collisionInfo.gameObject.transform);
		}

		}
}

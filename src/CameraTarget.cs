/*
 * Keeps this object's x equal to the car's x by moving it by the car's change in x each
 * LateUpdate, leaving y and z untouched.
 */
using UnityEngine;

public class CameraTarget : MonoBehaviour {

	public GameObject car;

	float x;
	void Start () {
		x=car.transform.position.x;
		this.gameObject.transform.position=new Vector3(x,this.gameObject.transform.position.y,this.gameObject.transform.position.z);
	}
	void LateUpdate(){
		if(car.transform.position.x!=x){
			this.gameObject.transform.Translate(new Vector3(car.transform.position.x-x,0,0));
			x=car.transform.position.x;
		}
	}
	
}

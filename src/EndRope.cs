/*
 * A rope end: trigger contact from anything not named car attaches that collider's BodyTrigger car
 * by setting its CarController's rope and withRope.
 */
using UnityEngine;

public class EndRope : MonoBehaviour {

	public bool justrope;
	public float time;
	public bool go;
	// Use this for initialization
	void Start () {
		go=false;
		justrope=false;
	}
	
	// Update is called once per frame
	void Update () {
		// justrope, set when CarController lets go, blocks grabbing until more than 1 second has
		// passed.
		if(justrope && Time.time-time>1){
			justrope =false;
		}
	}
	
	
	public void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.name=="car") return ;
		if (!go&&!justrope){
			go=true;
			collider.GetComponent<BodyTrigger>().car.GetComponent<CarController>().rope= gameObject;
			collider.GetComponent<BodyTrigger>().car.GetComponent<CarController>().withRope=true;
		}
	}
}

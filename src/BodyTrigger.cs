/*
 * Forwards trigger contacts on one body part to the ThirdPersonController on its nearest ancestor
 * whose name contains car.
 */
using UnityEngine;

public class BodyTrigger : MonoBehaviour {

	public GameObject car;
	private int collision=0;

	private bool daodi=false;

	bool c;
	// Use this for initialization
	void Awake () {
		findFather();
		c=false;
		daodi = false;
		print("asd");
	}

	/// <summary>
	/// Walks up the parents and requires an ancestor whose name contains car.
	/// </summary>
	void findFather()
	{
		Transform t=this.gameObject.transform;
		while(!t.name.Contains("car"))
		{
			t=t.parent;
		}
		car=t.gameObject;
	}
	// Update is called once per frame
	void Update () {
	}


	void OnTriggerEnter(Collider collider)
	{
		if(car.GetComponent<ThirdPersonController>().isControllable&&!car.GetComponent<ThirdPersonController>().isRestart)
		{
			// Only colliders at or above this part's height count.
			if(collider.gameObject.transform.position.y >= transform.position.y)
				car.GetComponent<ThirdPersonController>().trigger();
		}

	}
}

using UnityEngine;

public class SwingScript : MonoBehaviour {
	public GameObject p = null;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // localRotation.x is a quaternion component, not an angle. A value of 0.5 is about a 60°
        // tilt about x.
        if (transform.localRotation.x > .5)
        {
            // Past the limit, the object swings back around p at 110°/s. p must be assigned.
            transform.RotateAround(p.transform.position, Vector3.left, 110f * Time.deltaTime);
        }
        if (transform.localRotation.x < -.5)
        {
            transform.RotateAround(p.transform.position, Vector3.left, -110f * Time.deltaTime);
        }
	}
}

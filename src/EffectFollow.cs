using UnityEngine;

public class EffectFollow : MonoBehaviour {
	public Vector3 pp;
	public GameObject tt;
	// Update is called once per frame
	void Update () {
		// Shifts by the target's movement since last frame, keeping the starting offset.
		if(tt.transform.position!=pp){
			transform.position+=tt.transform.position-pp;
			pp=tt.transform.position;
		}
	}
}

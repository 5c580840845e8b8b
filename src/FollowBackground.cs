using UnityEngine;



/// <summary>
/// Tracks the x position of the target only, pinning y and z to zero.
/// </summary>
public class FollowBackground : MonoBehaviour {
	
	
	public Transform tt;
	// Update is called once per frame
	void Update () {
		
		// Does nothing until a target is assigned.
		if(tt)
		{
			this.transform.position = new Vector3(tt.position.x, 0, 0);
			
		}
	}
}

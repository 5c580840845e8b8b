using UnityEngine;

/// <summary>
/// A platform moved by its animation. position is where it stood before this frame's animation
/// moved it, so the player standing on it is carried by the difference in LateUpdate.
/// </summary>
public class Slide : MonoBehaviour {
	
	public Vector3 position;
	
	void Awake () {
		position = transform.position;
	}
	
	void Update () {
		position = transform.position;
	}
}

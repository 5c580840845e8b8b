using UnityEngine;

/// <summary>
/// An effect that stays on tt, moving with it every frame.
/// </summary>
public class follow : MonoBehaviour {
	
	public Transform tt;
	
	void Update () {
		transform.position = tt.position;
	}
}

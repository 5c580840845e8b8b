using UnityEngine;

/// <summary>
/// Puts a level object back where it stood once the level was laid out (Start, after the piece
/// has been placed); a moving platform also waits again.
/// </summary>
public class Reset : MonoBehaviour {
	
	private Vector3 position;
	
	private Quaternion rotation;
	
	void Start () {
		position = transform.position;
		rotation = transform.rotation;
	}
	
	public void doit () {
		transform.position = position;
		transform.rotation = rotation;
		movedimian m = GetComponent<movedimian>();
		if (m) {
			m.wt = 0;
		}
	}
}

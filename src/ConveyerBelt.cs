using UnityEngine;

/// <summary>
/// A conveyer belt: the player standing on it is carried by speed per second.
/// </summary>
public class ConveyerBelt : MonoBehaviour {
	
	public Vector3 speed;
}

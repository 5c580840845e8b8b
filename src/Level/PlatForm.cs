using UnityEngine;

/// <summary>
/// One platform of a level's chain. next is the platform after it; the player falling toward
/// next below next.dropPoint plays the drop clip. isMoving is set while the platform carries the
/// player along, and a free platform does not hold the player to its surface.
/// </summary>
public class PlatForm : MonoBehaviour {
	
	public PlatForm next;
	
	public Transform dropPoint;
	
	public bool isMoving;
	
	public bool free;
}

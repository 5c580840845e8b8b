using UnityEngine;

/// <summary>
/// Sits on the root of a level piece (and of the start platform): how far the piece reaches
/// along negative x, and the first and last platforms of its chain.
/// </summary>
public class Attribute : MonoBehaviour {
	
	public float Length;
	
	public PlatForm start;
	
	public PlatForm end;
}

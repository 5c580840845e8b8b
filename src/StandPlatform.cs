using UnityEngine;

/// <summary>
/// Marks a platform whose edge the falling player can grab and climb (BodyTrigger2).
/// </summary>
public class StandPlatform : MonoBehaviour {
}

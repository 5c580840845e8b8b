// A plain stand-in for the Locomotion System's LegAnimator: a behaviour the player's controller
// turns on and off; it animates nothing.
using UnityEngine;

public class LegAnimator : MonoBehaviour
{
}

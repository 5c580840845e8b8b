// A plain stand-in for NGUI's UIButtonScale, as the game's copy of NGUI has it: the button's
// "chosen" mark, an object the game shows and hides.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
    public GameObject choose;
}

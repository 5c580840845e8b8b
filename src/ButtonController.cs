/*
 * Turns four on-screen buttons into input values held in public fields for other code to read.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour {

	public GameObject left;

	public GameObject right;

	public GameObject jump;

	public GameObject crouch;

	public float v;

	public bool inputjump;

	public bool inputcrouch;

	public bool b_left;

	public bool b_right;

	// Use this for initialization
	void Start () {
		UIEventListener.Get (left).onPress += Left;
		UIEventListener.Get (right).onPress += Right;
		UIEventListener.Get (jump).onClick += Jump;
		UIEventListener.Get (crouch).onPress += Crouch;
	}

	/// <summary>
	/// v is -1 while left is held and 2 while right is. Releasing one while the other is held
	/// switches to the other's value, and releasing both gives 0.
	/// </summary>
	void Left(GameObject t, bool state)
	{
		b_left = state;
		if(state){
			v = -1;
		}
		else if(b_right){
			v = 2;
		}
		else
		{
			v = 0;
		}
	}

	void Right(GameObject t, bool state)
	{
		b_right = state;
		if (state) {
			v = 2;
		} else if(b_left){
			v = -1;
		}
		else
		{
			v = 0;
		}
	}

	void Jump(GameObject t)
	{
		// Set on click and not cleared here.
		inputjump = true;
		print("jump");
	}

	void Crouch(GameObject t, bool state)
	{
		inputcrouch = state;
		print("Crouch");
	}
}

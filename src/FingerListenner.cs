/*
 * Turns touch gestures into run inputs: v for steering, plus inputjump and inputcrouch. One finger
 * on the steering half of the screen is tracked in steeringFinger, where -10 means none. A tap on
 * the other half jumps. environment.Invert multiplies both sides of the half-screen test, so a
 * negative value swaps which half steers.
 */
using UnityEngine;

public class FingerListenner : MonoBehaviour {

	
	#region variables
	private Camera uiCamera;
	
	private GameController gamecontroller;
	
	public bool begin = false;
	
	public GameObject player;
	
	
	public float v;
	public float h;
	public bool inputjump;
	public bool inputcrouch;
	
	private int steeringFinger = -10;
	
	private Privedex.Constant.MyEnvironment environment;
	
	#endregion
	
	void Start () {
		inputjump = false;
		inputcrouch = false;
		uiCamera = GameObject.Find("uiCamera").GetComponent<Camera>();
		gamecontroller = GetComponent<GameController>();
		environment = Privedex.Constant.MyEnvironment.GetInstance();
	}
	
	public void repalyEnd() {
		v = 0f;
		inputjump = false;
		inputcrouch = false;
	}
	
	// Update is called once per frame
	void Update () {
		FingerGestures.Finger fin = FingerGestures.GetFinger(steeringFinger);
		// If the steering finger lifts or all touches end, v and crouch reset.
		if(steeringFinger != -10) {
			if(Input.touchCount == 0 || fin == null || !fin.IsDown)
			{
				v = 0f;
				inputcrouch = false;
				steeringFinger = -10;
			}
		}
		
	}
	
	void OnFingerUp(FingerUpEvent e) {
		if(steeringFinger == e.Finger.Index) {
			steeringFinger = -10;
		}
	}
	
	void OnFingerDown(FingerDownEvent e) {
		
		// The first touch starts the game. It can claim steering but never jumps.
		if(!gamecontroller.gamestart){
			gamecontroller.gameStart();
			if(e.Position.x * environment.Invert < Screen.width / 2.0 * environment.Invert)
			{
				steeringFinger = e.Finger.Index;
				
			}
			return;
		}
		
		// Touches whose ray from the UI camera hits layer 19 are ignored.
		if(Physics.Raycast(uiCamera.ScreenPointToRay(e.Position), 10000, 1 << 19))
		{
			return;
		}

			
		if(e.Position.x * environment.Invert > Screen.width / 2.0 * environment.Invert) {
			if(gamecontroller.isReplay || !gamecontroller.gamestart || gamecontroller.player_die)
				return;
			inputjump = true;
		}
		else if(steeringFinger == -10)
		{
			steeringFinger = e.Finger.Index;
		}
	}
	
	void OnFingerMove(FingerMotionEvent e) {
		if(gamecontroller.isReplay || !gamecontroller.gamestart || gamecontroller.player_die)
			return;
		
		if(Physics.Raycast(uiCamera.ScreenPointToRay(e.Position), 10000, 1 << 19))
		{
			return;
		}
		inputcrouch = false;
		// Direction is judged from the finger's start. A mostly horizontal move gives v = 2
		// (right) or -1 (left), and a mostly downward move gives v = 0 and crouch. For example,
		// moving from (100,300) to (160,280) gives dx 60 > dy 20, rightward, so v = 2.
		if(e.Finger.Index == steeringFinger)
			if(Mathf.Abs(e.Finger.StartPosition.x - e.Position.x ) > Mathf.Abs(e.Finger.StartPosition.y - e.Finger.Position.y ))
			{
				if(e.Finger.StartPosition.x < e.Position.x)
				{
					v = 2;
				}
				else
				{
					v = -1;
				}
			}
			else
			{
				if(e.Finger.StartPosition.y - e.Position.y > 0)
				{
					v = 0;
					inputcrouch = true;
				}
			}
	}
}

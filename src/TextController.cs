using UnityEngine;

/// <summary>
/// The tutorial's gesture hints, on the GameController object. ShowGesture(n) shows hint n and
/// hides the others; each hint gives way to the next once the player has made its gesture:
/// 0 swipe to run, 1 tap to jump, 2 swipe down to crouch. After the last, none shows.
/// </summary>
public class TextController : MonoBehaviour {
	
	public GameObject[] gesture;
	
	private int current = -1;
	
	private FingerListenner fingerListener;
	
	private GameController game;
	
	void Start () {
		fingerListener = GetComponent<FingerListenner>();
		game = GetComponent<GameController>();
	}
	
	public void ShowGesture(int n) {
		current = n;
		for (int i = 0; i < gesture.Length; i++) {
			gesture[i].SetActiveRecursively(i == n);
		}
	}
	
	void Update () {
		if (current < 0 || current >= gesture.Length) {
			return;
		}
		if ((current == 0 && fingerListener.v != 0) || (current == 1 && game.playerController.IsJumping()) || (current == 2 && fingerListener.inputcrouch)) {
			ShowGesture(current + 1);
		}
	}
}

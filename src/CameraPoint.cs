/*
 * Camera waypoint that registers itself with the game's CPManager on Start. When something enters
 * its trigger outside a replay, it becomes the player's current camera point.
 */
using UnityEngine;

public class CameraPoint : MonoBehaviour {

	Camera mainCamera;
	public CameraPoint next;
	public CameraPoint last;

	public Vector3 distance=new Vector3(0.4f,3f,7f);

	private GameController game;

	private ThirdPersonController car;

	private CPManager CP;
	
	// Use this for initialization
	void Start () {
		game=GameController.instance;

		if(game != null) {
			CP=game.cp;
			CP.Add(this);
		}

	}
	
	void OnTriggerEnter(Collider collider) {
		if (!game) {
			game=GameController.instance;
		}
		if(game.isReplay) return;
		mainCamera=Camera.mainCamera;
		mainCamera.GetComponent<SmoothFollow>();
		game.playerController.cp=this;
	}


}

using UnityEngine;

public class StarShinning : MonoBehaviour {

	public float speed;
	
	private GameController game;
	
	// Use this for initialization
	void Awake () {
		game = GameObject.Find("GameController").GetComponent<GameController>();
		// The level's star registers itself, so gameRestart can show it again.
		game.star = gameObject;
	}
	
	/// <summary>
	/// Touching the star collects it, and it hides until gameRestart shows it again.
	/// </summary>
	void OnTriggerEnter(Collider collider) {
		if (game.isReplay) return;
		game.getStar();
		gameObject.active = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Pitch tracks the camera's x angle while z keeps spinning at speed degrees per second.
		transform.eulerAngles = new Vector3(game.camera.transform.eulerAngles.x, 0, transform.eulerAngles.z + speed * Time.deltaTime);
	}
}

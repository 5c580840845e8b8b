using UnityEngine;

/// <summary>
/// The finish: the player touching it wins the level.
/// </summary>
public class Flag : MonoBehaviour {
	
	private GameController game;
	
	void Start () {
		game = GameObject.Find("GameController").GetComponent<GameController>();
	}
	
	void OnTriggerEnter(Collider collider) {
		if (!game.isReplay)
			game.Win();
	}
}

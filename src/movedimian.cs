using UnityEngine;

/// <summary>
/// A moving platform (on the object with its PlatForm and collider). wt counts from the moment
/// the player first stands on it; once wt reaches wait_time it moves by speed per second and
/// carries the player. Reset sets wt back to zero.
/// </summary>
public class movedimian : MonoBehaviour {
	
	public float wt;
	
	public float wait_time = 2f;
	
	public Vector3 speed;
	
	private GameController game;
	
	private PlatForm platform;
	
	void Start () {
		game = GameObject.Find("GameController").GetComponent<GameController>();
		platform = GetComponent<PlatForm>();
	}
	
	void Update () {
		if (wt == 0 && game.playerController.lastplatform != platform) {
			return;
		}
		wt += Time.deltaTime;
		platform.isMoving = wt >= wait_time;
		if (platform.isMoving) {
			transform.position += speed * Time.deltaTime;
		}
	}
}

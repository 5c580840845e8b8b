/*
 * Registers with the GameController's check manager on Start. Outside replays, it becomes the
 * player's checkpoint when any collider enters its trigger.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {
	
	public GameController game;
	
	public Transform next;
	void Start () {
		GameObject controllerObject=GameObject.Find("GameController");
		if(controllerObject){
			game=GameObject.Find("GameController").GetComponent<GameController>();
			
			game.check_manager.Add(this);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider collider) {
		if(!game.isReplay)
			game.playerController.checkpoint=transform;
	} 
}

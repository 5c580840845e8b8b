/*
 * Keeps a platform kinematic until something outside layer 16 hits it, then makes every platform
 * under the same parent fall together. In low mode the component removes itself; otherwise it
 * registers its object with the replay and ignores collisions while a replay plays.
 */
using UnityEngine;
using System.Collections;

public class FloatPlatform : MonoBehaviour {
	public Transform tan;
	private GameController game;
	
	// Use this for initialization
	public void Awake () {
		game = GameObject.Find("GameController").GetComponent<GameController>();
		
		if (game.low) {
	 		Destroy(this);  	
			return;
		}
		
		rigidbody.isKinematic =true;
		tan = transform.parent.FindChild("tan");
		game.replay.add(gameObject);
	}

	public void OnCollisionEnter(Collision collisionInfo) {
		if (game && game.isReplay)
			return;
		if (collisionInfo.gameObject.layer != 16) {
			// The search also returns this platform, so the one that was hit falls along with its
			// siblings.
			FloatPlatform[] platforms = transform.parent.GetComponentsInChildren<FloatPlatform>();
			foreach(FloatPlatform platform in platforms)
			{
				platform.gogogo();	
			}
		
		}
	}
	
	public void gogogo() {
		rigidbody.isKinematic = false;
	}
		
	IEnumerator test() {
		yield return new WaitForSeconds(2);
		tan.rigidbody.isKinematic = false;
	}
	
}

/*
 * Links endless-mode track segments into a chain. When something enters this trigger, the point
 * asks the manager for the next segment and joins that segment's start to this segment's end. It
 * also destroys the segment two links back.
 */
using UnityEngine;

public class EndlessPoint : MonoBehaviour {

	public GameController game;
	
	public EndlessPoint next;
	public EndlessPoint last;
	public EndlessManager     manager;
	private int count;
	
	// Use this for initialization
	void Start () {
		GameObject controllerObject = GameObject.Find("GameController");
		if(controllerObject) {
			game = controllerObject.GetComponent<GameController>();
			if(!game.isEndless) {
				Destroy(gameObject);
				return;
			}
			manager = GameObject.Find("EndlessManager").GetComponent<EndlessManager>();
		}
		else {
			Destroy(gameObject);
			return;
		
		}
	}
	
	// Update is called once per frame
	void Update () {
		count += 1;
	}
	
	void  OnTriggerEnter ( Collider collider )  {
		// count rises once per frame, so contacts during the first five Update frames are ignored.
		if(count < 5) {
			return;
		}
		
		if(last && last.last)
			Destroy (last.last.transform.parent.gameObject);
		
		if(!next)
		{
			// Removing the collider makes this segment request a successor only once.
			Destroy(GetComponent<BoxCollider>());
			
			game.Init(transform.parent);
			next = manager.next().GetComponentInChildren<EndlessPoint>();
			transform.parent.GetComponent<Attribute>().end.next =  next.transform.parent.GetComponent<Attribute>().start;
			next.last = this;
			
			

		}
	}
}

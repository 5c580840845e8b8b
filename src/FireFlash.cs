/*
 * Drives a firework that acts only after the player wins. It rises from its launch point for
 * riseTime seconds, then hides its mesh and plays its particles. When they finish, it returns to
 * the launch point with a new rise time and a random dark start color.
 */
using UnityEngine;

public class FireFlash : MonoBehaviour {

	private GameController game;
	
	private int type = 0;
	private float time = 0;
	
	private Vector3 launchPosition;
	private MeshRenderer meshRenderer;
	
	private float r = 0;
	private float b = 0;
	private float g = 0;
	
	private float riseTime = 3;
	
	
	// Use this for initialization
	void Awake () {
		game = GameObject.Find("GameController").GetComponent<GameController>();
		// On low settings the firework is destroyed.
		if(game.low) {
			Destroy(gameObject);
		}
		
		meshRenderer = GetComponent<MeshRenderer>();
	}
	
	void OnEnable() {
		type = 0;
		time = 0;
		riseTime = Random.Range(0.5f, 1.5f);
	}
	
	// Update is called once per frame
	void Update () {
		if(!game.playerController.win)
			return;
		if(type == 0) 
		{
		
			// time is 0 only at the start of a rise, so the launch point is recorded once per
			// cycle.
			if(time == 0)
			{
				launchPosition = transform.position;
			}
			
			if(time < riseTime) 
			{
				time += Time.deltaTime;
				// Rises 10 units per second for riseTime seconds, which gives 5 to 15 units.
				transform.position += Vector3.up * 10 * Time.deltaTime;
			}
			
			if(time >= riseTime) 
			{
				type = 1;
				time = 0;
				
				meshRenderer.enabled = false;
				particleSystem.Play();
			}
		}
		else if(type == 1) 
		{
			if(!particleSystem.isPlaying)
			{
				transform.position = launchPosition;
				type = 0;
				meshRenderer.enabled = true;
				riseTime = Random.Range(0.5f, 1.5f);
				// Each channel from 0 to 0.5 keeps the next burst's start color at most half
				// brightness.
				r = Random.Range(0f, 0.5f);
				g = Random.Range(0f, 0.5f);
				b = Random.Range(0f, 0.5f);
				particleSystem.startColor = new Color(r, g, b);
				
			}
		}	
		
	}
}

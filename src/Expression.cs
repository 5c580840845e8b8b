using UnityEngine;

public class Expression : MonoBehaviour {

	public Vector3 tt = Vector3.zero;
	
	public float a = 0;
	public float b = 0;
	public float c = 0;
	public float d = 0;
	
	private GameController game;
	private float time = 0 ;
	private Vector3 offset = Vector3.zero;
	private Vector3 speed = Vector3.zero;
	private Material m;
	
	
	// Use this for initialization
	void Awake () {
		game = GameObject.Find("GameController").GetComponent<GameController>();
		m = renderer.material;
	}
	
	void OnEnable() {
		m.color = new Color(m.color.r, m.color.g, m.color.b, 1);
		time = 0;
		
		// Both literals are ints, so this is the int overload and gives 0 to 3. speedY keeps the speed
		// length at 4; for example, speedX = 3 gives speedY = √7 ≈ 2.65.
		float speedX = Random.Range(0, 4);
		float speedY = Mathf.Sqrt(16 - speedX * speedX);
		speed = new Vector3(speedX, speedY, 0);
		
		// The anchor is taken only while still zero, so a re-enabled object keeps its first
		// anchor.
		if(tt == Vector3.zero)
			tt = game.playerController.transform.position + Vector3.up * 1.2f + Vector3.forward * 0.5f;
		
		// Every enable adds one to e_num, and the destroy below removes one; these must stay
		// paired.
		game.e_num++;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		// For the first a seconds the object grows and moves at full speed. After that it moves at
		// 1/2.5 of that speed.
		if(time < a) {
			transform.localScale *= (1 + Time.deltaTime * 2);
			offset += speed *  Time.deltaTime;
		

		}
		else
		{
			offset += speed *  Time.deltaTime / 2.5f;
		}
		
		transform.position = tt + offset;
		transform.eulerAngles = new Vector3(-game.camera.transform.eulerAngles.x, 0, 0);
		
		
		if(time > b)
		{
			// Alpha falls linearly from 1 at time b to 0 at time c. This needs c > b.
			m.color = new Color(m.color.r, m.color.g, m.color.b,  1 - (time - b) / ( c - b));
		}
		
		if(time > c) {
			game.e_num--;
			Destroy(gameObject);
		}
			
	}
	
}

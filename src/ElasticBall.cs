using UnityEngine;

/// <summary>
/// A bouncing ball. The player landing on it calls trigger with the fall speed; the ball squashes
/// by it and springs back over 0.2 s.
/// </summary>
public class ElasticBall : MonoBehaviour {
	
	private Vector3 scale;
	
	private float elapsed = 1f;
	
	void Awake () {
		scale = transform.localScale;
	}
	
	public void trigger (float speed) {
		// A fall at -10 squashes the ball to 75% of its height, and never below half.
		transform.localScale = new Vector3(scale.x, scale.y * Mathf.Max(0.5f, 1 + speed / 40f), scale.z);
		elapsed = 0;
	}
	
	void Update () {
		if (elapsed < 0.2f) {
			elapsed += Time.deltaTime;
			transform.localScale = Vector3.Lerp(transform.localScale, scale, elapsed / 0.2f);
		}
	}
}

using UnityEngine;

/// <summary>
/// The booster effect. GameController calls change every frame of the booster's last second,
/// which blinks it: its renderers go off and on every 0.1 s.
/// </summary>
public class shinning : MonoBehaviour {
	
	private float count;
	
	private bool show = true;
	
	public void change () {
		count += Time.deltaTime;
		if (count >= 0.1f) {
			count = 0;
			show = !show;
			foreach (Renderer r in GetComponentsInChildren<Renderer>()) {
				r.enabled = show;
			}
		}
	}
}

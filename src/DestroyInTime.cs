/*
 * Destroys its object on its fifth Update, counting frames rather than time, then calls
 * testAndroid.showFeatureview.
 */
using UnityEngine;
using System.Collections;

public class DestroyInTime : MonoBehaviour {
	
	public float time;
	
	private IEnumerator DelayGoto() {
		yield return new WaitForSeconds(time);
		Destroy(gameObject);
		
	}
	int count=0;
	
	void Update(){
		count++;
		if(count==5){
			Destroy(gameObject);
			testAndroid.showFeatureview();
		}
	}
}

/*
 * Makes every descendant whose name contains "Property_Item" a toggle. Awake attaches click
 * listeners through a recursive walk of the hierarchy. ButtonClick then adds the item to the
 * selection list or removes it, and shows or hides its choose marker.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropertyManager : MonoBehaviour {

	List<GameObject> list;

	public virtual void Awake () {
		Resources.UnloadUnusedAssets();
		Find(this.transform);
		list=new List<GameObject>();
	}
	
	void Find(Transform t){
		if (t.name.Contains ("Property_Item")){
			t.gameObject.AddComponent<UIEventListener>();
			UIEventListener.Get (t.gameObject).onClick=ButtonClick;
		}
		for (int i=0; i<t.GetChildCount();i++){
			Find (t.GetChild (i));
		}
	}
	
	void Update () {
    }

	public void ButtonClick(GameObject button)
	{
		if(list.Contains(button)){
			list.Remove(button);
			button.GetComponent<UIButtonScale>().choose.active=false;
		}else{
			list.Add(button);
			button.GetComponent<UIButtonScale>().choose.active=true;
		}
	}
}

using UnityEngine;

namespace Jalrinor.UI
{
	/// <summary>
	/// Base of the NGUI screens: every clickable object beneath it (one with a collider) gets a
	/// UIEvent, whose OnClick reaches ButtonClick. The object named "Shop" beneath it is the shop.
	/// </summary>
	public abstract class UIButtonListenner : MonoBehaviour
	{
		public Transform shop;

		public ShopOpen cash;
		public ShopOpen diamond;
		public ShopOpen power;

		public virtual void Awake()
		{
			find(transform);
		}

		private void find(Transform t)
		{
			if(t.name.Equals("Shop")) {
				shop = t;
			}
			if(t.collider) {
				t.gameObject.AddComponent<UIEvent>().listener = this;
			}
			for(int i = 0; i < t.GetChildCount(); i++) {
				find(t.GetChild(i));
			}
		}

		public virtual void OnDestroy()
		{
		}

		public abstract bool ButtonClick(UIEvent button);

		public void closeShop()
		{
			testAndroid.showFeatureview();
			shop.gameObject.SetActiveRecursively(false);
		}

		/// <summary>
		/// Activates t and its subtree, leaving each NGUITogglePage as its toggle group set it.
		/// </summary>
		public void toggleNotify(Transform t)
		{
			if(t.GetComponent<NGUITogglePage>()) {
				return;
			}
			t.gameObject.active = true;
			for(int i = 0; i < t.GetChildCount(); i++) {
				toggleNotify(t.GetChild(i));
			}
		}
	}
}

using UnityEngine;

namespace Jalrinor.UI
{
	/// <summary>
	/// Put on each clickable object by its UIButtonListenner: NGUI's OnClick on the object is
	/// handed to the listener's ButtonClick.
	/// </summary>
	public class UIEvent : MonoBehaviour
	{
		public UIButtonListenner listener;

		void OnClick()
		{
			listener.ButtonClick(this);
		}
	}
}

using UnityEngine;

namespace Jalrinor.Components
{
	public static class ComponentHelper
	{
		/// <summary>
		/// The object's component of that type, added when it has none.
		/// </summary>
		public static T Get<T>(GameObject gObj) where T : Component
		{
			T component = gObj.GetComponent<T>();
			if (component == null) {
				component = gObj.AddComponent<T>();
			}
			return component;
		}
	}
}

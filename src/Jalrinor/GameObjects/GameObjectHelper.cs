using UnityEngine;

namespace Jalrinor.GameObjects
{
	public static class GameObjectHelper
	{
		/// <summary>
		/// The active object of that name, or a new empty one.
		/// </summary>
		public static GameObject FindOrNew(string name)
		{
			GameObject gObj = GameObject.Find(name);
			if (gObj == null) {
				gObj = new GameObject(name);
			}
			return gObj;
		}
	}
}

/*
 * Gives each subclass one shared instance. Instance returns the registered component or, if there
 * is none, gets one from an object named with an underscore before the type name. Awake registers
 * the first instance and destroys any later duplicate.
 */
using UnityEngine;

namespace Jalrinor.Cs
{
	public class SingletonScript<TInstance> : MonoBehaviour where TInstance : SingletonScript<TInstance>
	{
		static TInstance sInstance;

		/** @property Instance
		 * @brief 取得单例
		 * 
		 * @return 返回值是根据名称查找到对象
		 */
		public static TInstance Instance {
			get {
				if(SingletonScript<TInstance>.sInstance == null) {
					var gObj = Jalrinor.GameObjects.GameObjectHelper.FindOrNew("_" + typeof(TInstance).Name);

					TInstance instance = Jalrinor.Components.ComponentHelper.Get<TInstance>(gObj);
					sInstance = instance;

					return instance;
				} 
				else {
					return SingletonScript<TInstance>.sInstance;
				}
			}
		}

		/** @fun Awake
		 * @brief MonoBehaviour 的方法,GameObject被创建的时候会调用
		 */
		public virtual void Awake()
		{
			if (SingletonScript<TInstance>.sInstance == null || SingletonScript<TInstance>.sInstance ==this)
			{
				SingletonScript<TInstance>.sInstance = this as TInstance;
			}
			else
			{
				Dev.Log.D("TInstance:" + SingletonScript<TInstance>.sInstance.gameObject.name);
				Dev.Log.D("Destroy:" + this.gameObject.name + ":" + this.GetType().Name);
				// Only the component is destroyed; the duplicate's GameObject stays.
				Destroy(this);
			}
		}
	}
}

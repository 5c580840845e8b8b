namespace Jalrinor.Cs
{
	/// <summary>
	/// Plain per-type singleton for classes that are not components; the instance is made on first use.
	/// </summary>
	public class Singleton<T> where T : new()
	{
		static T sInstance;

		public static T Instance {
			get {
				if (sInstance == null) {
					sInstance = new T();
				}
				return sInstance;
			}
		}
	}
}

namespace Privedex.Replay
{
	/// <summary>
	/// The death replay's settings, one instance: how many seconds before a death it keeps, and
	/// how often (in seconds) it records a frame.
	/// </summary>
	public class Settings
	{
		public float time = 4f;
		
		public float interval = 0.04f;
		
		private static Settings _instance = null;
		
		public static Settings getInstance()
		{
			if(_instance == null)
			{
				_instance = new Settings();
			}
			return _instance;
		}
	}
}

namespace Dev
{
	/// <summary>
	/// Debug (D) and error (E) logging to the engine's log.
	/// </summary>
	public static class Log
	{
		public static void D(object message)
		{
			UnityEngine.Debug.Log(message);
		}

		public static void E(object message)
		{
			UnityEngine.Debug.LogError(message);
		}
	}
}

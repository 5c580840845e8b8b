namespace Privedex.Info
{
	/// <summary>
	/// What every entry of Init's table shares: its key, and the fields that the player changes
	/// (have, count, star, best_time, complete...), named by each entry and kept through FileUtils
	/// under key:field, e.g. "level_1_1:best_time". Catalogue values stay as Init sets them.
	/// </summary>
	public class BaseInfo
	{
		public string key;

		private string[] saved;

		public BaseInfo (params string[] saved)
		{
			this.saved = saved;
		}

		/// <summary>
		/// Reads back what save() wrote; a field never saved keeps the value Init gave it.
		/// </summary>
		public void load ()
		{
			FileUtils data = FileUtils.getInstance ();
			foreach (string s in saved) {
				if (data.ReadFile (key + ":" + s) != null) {
					GetType ().GetField (s).SetValue (this, data.ReadInt (key + ":" + s));
				}
			}
		}

		public void save ()
		{
			FileUtils data = FileUtils.getInstance ();
			foreach (string s in saved) {
				data.WriteFile (key + ":" + s, GetType ().GetField (s).GetValue (this));
			}
		}
	}
}

using Privedex.Constant;

namespace Privedex.Info
{
	public class Achievement : BaseInfo
	{
		public string name;
		public string description;
		public int reward;
		public int have;
		public int complete;
		public string icon;
		public int target_num;
		public int num;

		public Achievement () : base ("have", "complete")
		{
		}

		/// <summary>
		/// Sets num from the MyAchievement counter that this achievement's target counts; the
		/// number in the key (achievement01 to achievement27) is the one MyAchievement.Complete
		/// takes.
		/// </summary>
		public void refresh ()
		{
			MyAchievement m = MyAchievement.GetInstance ();
			int i = int.Parse (key.Substring ("achievement".Length));
			if (i == 1) {
				num = m.Freshman;
			} else if (i == 2) {
				num = (int)m.Once_time;
			} else if (i == 3) {
				num = (int)m.Total_time;
			} else if (i == 4) {
				num = m.Continuous_days;
			} else if (i == 5) {
				num = m.No_game_days;
			} else if (i <= 9) {
				num = m.Scene_complete (i - 5);
			} else if (i <= 14) {
				num = m.Revive_times;
			} else if (i <= 18) {
				num = m.Star;
			} else if (i <= 23) {
				num = m.Down_times;
			} else if (i == 24) {
				num = m.Buy_cloth_times;
			} else if (i == 25) {
				num = m.Buy_character_times;
			} else if (i == 26) {
				num = m.Buy_item_times;
			} else {
				num = m.Get_free_coins;
			}
		}
	}
}

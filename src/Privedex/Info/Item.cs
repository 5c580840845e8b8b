/*
 * Booster entry; count is the only field kept through save and load, the rest stay catalogue
 * values.
 */
namespace Privedex.Info
{
	public class Item : BaseInfo
	{
		public string item_name;
		public int item_coin;
		public int item_diamond;
		public string tips;
		public float speed;
		public float jump;
		public float time;
		public int count;
		public string icon;

		public Item () : base ("count")
		{
		}
	}
}

/*
 * Clothing entry for char_id; only have persists through load and save.
 */
namespace Privedex.Info
{
	public class Clothes : BaseInfo
	{
		public string item_name;
		public string char_id;
		public int item_coin;
		public int item_diamond;
		public string tips;
		public int have;

		public Clothes () : base ("have")
		{
		}
	}
}

/*
 * Catalogue entry; no saved fields are named, so load and save do nothing.
 */
namespace Privedex.Info
{
	public class Coin : BaseInfo
	{
		public int cost_diamond;
		public string tips;
		public int coin;
	}
}

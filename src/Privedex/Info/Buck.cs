/*
 * Catalogue entry; its constructor names no saved fields, so load and save do nothing.
 */
namespace Privedex.Info
{
	public class Buck : BaseInfo
	{
		public float cost;
		public string tips;
		public int diamond;
	}
}

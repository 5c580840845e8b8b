/*
 * Daily award entry; no saved fields are named, so load and save do nothing.
 */
namespace Privedex.Info
{
	public class DateAward : BaseInfo
	{
		public int cash;
		public string tips;
	}
}

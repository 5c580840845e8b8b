/*
 * Rank row; it names no saved fields, so load and save do nothing.
 */
namespace Privedex.Info
{
	public class MyRank : BaseInfo
	{
		public int time;
		public string name;
		public int meter;
		public int num;
	}
}

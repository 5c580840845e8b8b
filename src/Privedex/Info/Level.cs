/*
 * Level entry; have, best_time, star, score and complete persist, while target_time, default_time
 * and cost do not.
 */
namespace Privedex.Info
{
	public class Level : BaseInfo
	{
		public int have;
		public int target_time;
		public int default_time;
		public int best_time;
		public int star;
		public int score;
		public int complete;
		public int cost;

		public Level () : base ("have", "best_time", "star", "score", "complete")
		{
		}
	}
}

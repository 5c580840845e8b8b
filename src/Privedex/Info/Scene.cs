/*
 * Scene entry; have and complete persist, while star, cost_diamond and num do not.
 */
namespace Privedex.Info
{
	public class Scene : BaseInfo
	{
		public int have;
		public int star;
		public int cost_diamond;
		public int num;
		public int complete;

		public Scene () : base ("have", "complete")
		{
		}
	}
}

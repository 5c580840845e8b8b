/*
 * Character entry; only have is saved and loaded, the other stats keep their set values.
 */
namespace Privedex.Info
{
	public class Character : BaseInfo
	{
		public string name;
		public int have;
		public float jump;
		public float speed;
		public int life;
		public int char_coin;
		public int char_diamond;

		public Character () : base ("have")
		{
		}
	}
}

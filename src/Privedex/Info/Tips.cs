/*
 * Text entry whose load and save do nothing, since it names no saved fields.
 */
namespace Privedex.Info
{
	public class Tips : BaseInfo
	{
		public string text;
	}
}

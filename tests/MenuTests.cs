using Xunit;

public class MenuTests
{
	[Fact]
	public void LaunchShowsATipThenMain()
	{
		using (Play play = new Play()) {
			play.Run("show; wait 6; show");
			Assert.Contains("scene Loading", play.output);
			Assert.Contains("scene Main", play.After("show"));
		}
	}
}

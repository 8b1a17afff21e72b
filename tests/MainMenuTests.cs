using Xunit;

public class MainMenuTests
{
	[Fact]
	public void M1_first_launch()
	{
		string output = new Game().Play("prefs; show");
		Assert.Contains("controls = 1", output);
		Assert.Contains("hard = 1", output);
		Assert.DoesNotContain("tips", output);
	}
}

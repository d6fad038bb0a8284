using UnityEngine;
using Xunit;

public class FlowTests : Play
{
	[Fact]
	public void SplashShowsTitleThenAKeyOpensTheMenu()
	{
		Open(0);
		Assert.True(Drawn("titleScreen"));
		Host.Key(null);
		Assert.Equal(1, Count("Activity indicator shown: Large"));
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}

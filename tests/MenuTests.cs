using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	[Fact]
	public void ThemeButtonsOpenTheirLevelSelectionAndBackOpensMainMenu()
	{
		Host.Start("ThemeSelection");
		Host.Do("tap Theme2");
		Assert.Equal("LevelSelection2", Application.loadedLevelName);
		Host.Do("load ThemeSelection");
		Host.Do("tap Back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}

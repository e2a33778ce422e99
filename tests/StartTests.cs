/*
 * Checks that the splash scene stays up just under two seconds, then the main menu loads and opens
 * on its title screen with no engine errors.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SplashLoadsTheMainMenuAfterTwoSecondsOnItsTitleScreen()
	{
		using (TestGame game = new TestGame())
		{
			game.Wait(1.9f);
			Assert.Equal("SplashScreen", Application.loadedLevelName);
			game.Wait(0.2f);
			Assert.Equal("MainMenuRedux02", Application.loadedLevelName);
			game.Wait(0.1f);
			Assert.Equal(MenuState.Title, Object.FindObjectOfType<MenuManager>().currentMenu.menuType);
			Assert.Empty(Engine.Errors);
		}
	}
}

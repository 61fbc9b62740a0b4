/*
 * Plays one full route from the menu through level 1 and into level 2, then back to the menu,
 * checking the scene after each step.
 */
using UnityEngine;
using Xunit;

public class RouteTests
{
	[Fact]
	public void APlayerGoesFromTheMenuThroughLevelOneToLevelTwoAndBack()
	{
		Play.Start();
		Play.Do("click 400 400");
		Assert.Equal("SelectLevel", Application.loadedLevelName);
		Play.Do("click 260 320");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Play.Do("wait 1");
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		// "enter Finish Car01" puts the car into the finish trigger, which ends the level as
		// completed.
		Play.Do("click 640 560", "enter Finish Car01");
		Assert.Equal("GameOverScene", Application.loadedLevelName);
		Assert.Contains("text=\"Completed\"", Program.Show());
		Play.Do("click 1100 680");
		// The Next button moved the stored level from 1 to 2.
		Assert.Equal(2, SettingsGame.GetGameLevel());
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		Play.Do("click 640 560", "click 1180 220", "click 640 520");
		Assert.Equal("Mainmenu", Application.loadedLevelName);
		// A click with only one coordinate returns the usage text instead of an empty result.
		Assert.Equal(Program.Usage, Program.Run("click 400"));
	}
}

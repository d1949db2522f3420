/*
 * Checks ads on game over and on back: the game-over scene shows an ad every time it loads, and
 * back shows one ad before a second back quits.
 */
using UnityEngine;
using Xunit;

public class AdsTests {

	[Fact]
	public void GameOverShowsAnAdAndLoadsTheNext () {
		Game game = new Game();
		Application.LoadLevel("GameOverScene");
		Assert.Contains("ads: StartApp ad\n", game.Run("wait 1"));
		Application.LoadLevel("GameOverScene");
		Assert.Contains("ads: StartApp ad\n", game.Run("wait 1"));
	}

	[Fact]
	public void BackShowsTheLoadedAdThenQuits () {
		Game game = new Game();
		string shown = game.Run("back");
		Assert.Contains("ads: StartApp ad\n", shown);
		Assert.False(game.HasQuit);
		// The first back used up the loaded ad, so this one prints no ad line and quits.
		shown = game.Run("back");
		Assert.DoesNotContain("ads:", shown);
		Assert.Contains("quit\n", shown);
		Assert.True(game.HasQuit);
	}
}

/*
 * Each test starts a new Game, reads the text that Run returns for each command, and reads
 * PlayerPrefs for the stored values. Together they check that menu taps reach the right scenes,
 * and that gun flags are cleared on entering the gun list and set for the gun picked. They also
 * check that the two gun pages show one at a time and that bad commands only return an error line.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests {

	[Fact]
	public void SelectGunGoesThroughLoadingToGunSceneWithEveryGunFlagFalse () {
		Game game = new Game();
		// Set to True first, so the assert below shows that entering the gun list resets it.
		PlayerPrefs.SetString("M9", "True");
		Assert.StartsWith("scene: LoadingScene > GunScene\n", game.Run("tap Select Gun"));
		Assert.All(Scenes.GunNames, gun => Assert.Equal("False", PlayerPrefs.GetString(gun)));
	}

	[Fact]
	public void ExitEndsTheProgram () {
		Game game = new Game();
		Assert.Contains("quit\n", game.Run("tap Exit"));
		Assert.True(game.HasQuit);
	}

	[Fact]
	public void PageButtonsShowOneGunPageAtATime () {
		Game game = new Game();
		game.Run("tap Select Gun");
		// ACWR is not on the first page, so it stays inactive until the page switch.
		Assert.Equal("no active object named ACWR\n", game.Run("tap ACWR"));
		game.Run("tap SwitchPageToGuns2Button");
		Assert.Equal("no active object named A91\n", game.Run("tap A91"));
		// Each page button is hidden while its own page is showing.
		Assert.Equal("no active object named SwitchPageToGuns2Button\n", game.Run("tap SwitchPageToGuns2Button"));
		game.Run("tap SwitchPageToGuns1Button");
		Assert.Equal("no active object named SCARH\n", game.Run("tap SCARH"));
		Assert.Contains("gun: A91\n", game.Run("tap A91"));
	}

	[Fact]
	public void EachGunButtonShowsThatGunAlone () {
		foreach (string gun in Scenes.GunNames) {
			Game game = Play.Gun(gun);
			Assert.Equal("GunPlayScene", Application.loadedLevelName);
			// Compared as sequences, so exactly one model may be active, and it must be the chosen
			// gun.
			Assert.Equal(new[] { gun }, game.scenes.gunModels.Where(model => model.activeSelf).Select(model => model.name));
		}
	}

	[Fact]
	public void BackButtonsLeadBackAndToTheRange () {
		Game game = Play.Gun("L85A2");
		// Picking a gun stores True under its name, and going back to the list clears it.
		Assert.Equal("True", PlayerPrefs.GetString("L85A2"));
		Assert.StartsWith("scene: LoadingScene > GunScene\n", game.Run("tap GunBackButton"));
		Assert.All(Scenes.GunNames, gun => Assert.Equal("False", PlayerPrefs.GetString(gun)));
		Assert.StartsWith("scene: FiringRange\n", game.Run("tap GunFiringButton"));
		game = new Game();
		game.Run("tap Select Gun");
		Assert.StartsWith("scene: MenuScene\n", game.Run("tap BackToMenuButton"));
	}

	[Fact]
	public void MenuAndGunListShowTheSavedScoreAndBest () {
		Game game = new Game();
		PlayerPrefs.SetInt("score", 4);
		PlayerPrefs.SetInt("highScore", 7);
		Assert.Contains("Score: -Score : 4\nBest: -Best   : 7\n", game.Run("wait 1"));
		Assert.Contains("Score: -Score : 4\nBest: -Best   : 7\n", game.Run("tap Select Gun"));
	}

	[Fact]
	public void UnknownNamesAndLinesRunNoFrame () {
		Game game = new Game();
		PlayerPrefs.SetInt("score", 5);
		// None of these four commands runs a frame. highScore stays 0 through them, and only the
		// wait below lets a frame raise it to the saved score of 5.
		Assert.Equal("no active object named Nothing\n", game.Run("tap Nothing"));
		Assert.Equal("no active object named GunFireButton\n", game.Run("hold GunFireButton 3"));
		Assert.Equal("unknown line: jump 3\n", game.Run("jump 3"));
		Assert.Equal("unknown line: wait x\n", game.Run("wait x"));
		Assert.Equal(0, PlayerPrefs.GetInt("highScore"));
		game.Run("wait 1");
		Assert.Equal(5, PlayerPrefs.GetInt("highScore"));
	}
}

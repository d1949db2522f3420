/*
 * Drives the firing range through Game.Run. Range opens the gun list and enters the range.
 * PlayToGameOver starts a round, waits for a target, fires once per wanted hit, then waits until
 * the level changes. The tests check the score and best shown after game over and on the menu.
 * They also follow the controller's states from WAITINGSTART through STARTING and PLAYING to
 * GAMEOVER as targets pass and lives run out.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FiringRangeTests {

	static Game Range () {
		Game game = new Game();
		game.Run("tap Select Gun");
		game.Run("tap GunFiringButton");
		return game;
	}

	static string PlayToGameOver (Game game, int hits) {
		game.Run("tap GunStartButton");
		game.Run("wait 110");
		for (int hit = 1; hit <= hits; hit++) {
			// Waits up to 300 frames for an active target left of x 150, where the tap is expected
			// to hit. If none comes, the tap still fires and the score assert below fails.
			for (int i = 0; i < 300 && !PlayerLoop.scene.Any(go => go.activeSelf && go.GetComponent<TargetBehaviour>() != null && go.transform.position.x < 150); i++) {
				game.Run("wait 1");
			}
			game.Run("tap GunFireButton");
			Assert.Contains("ScoreText: " + hit + "\n", game.Run("wait 10"));
		}
		string shown = "";
		// Waits in steps of 10 frames, at most 100 times; shown keeps the output of the wait that
		// changed the level, which holds the game-over scene.
		for (int i = 0; i < 100 && Application.loadedLevelName == "FiringRange"; i++) {
			shown = game.Run("wait 10");
		}
		return shown;
	}

	[Fact]
	public void AGameCountsItsHitsToGameOverAndKeepsTheBest () {
		Game game = Range();
		Assert.Contains("scene: GameOverScene\nScore: -Score : 2\nBest: -Best   : 2\n", PlayToGameOver(game, 2));
		Assert.Contains("scene: MenuScene\nScore: -Score : 2\nBest: -Best   : 2\n", game.Run("tap BackToMenuButton"));

		game.Run("tap Select Gun");
		game.Run("tap GunFiringButton");
		// This game scores 1, below the best of 2 kept from the first game, so the best stays at
		// 2.
		Assert.Contains("Score: -Score : 1\nBest: -Best   : 2\n", PlayToGameOver(game, 1));
	}

	[Fact]
	public void ThreeTargetsThroughEndTheGame () {
		Game game = Range();
		FiringRangeController range = Find();
		game.Run("wait 120");
		Assert.Equal(FiringRangeController.FiringRangeState.WAITINGSTART, range.currentState);

		string shown = game.Run("tap GunStartButton");
		Assert.Equal(FiringRangeController.FiringRangeState.STARTING, range.currentState);
		Assert.Contains("StartingText: Get ready\n", shown);
		// The start button hides once tapped, so a second tap finds no object.
		Assert.Equal("no active object named GunStartButton\n", game.Run("tap GunStartButton"));
		// Starting lasts more than 90 and at most 110 frames after the tap.
		game.Run("wait 90");
		Assert.Equal(FiringRangeController.FiringRangeState.STARTING, range.currentState);
		shown = game.Run("wait 20");
		Assert.Equal(FiringRangeController.FiringRangeState.PLAYING, range.currentState);
		Assert.Contains("ScoreText: 0\n", shown);
		Assert.DoesNotContain("StartingText", shown);
		Assert.Contains("sounds: hornSound\n", shown);

		int lives = 3;
		int passed = 0;
		while (Application.loadedLevelName == "FiringRange" && lives > 0) {
			List<GameObject> targets = PlayerLoop.scene.Where(go => go.activeSelf && go.GetComponent<TargetBehaviour>() != null).ToList();
			shown = game.Run("wait 1");
			// A target that was active before this frame and is gone from the scene after it was
			// removed during the frame.
			passed += targets.Count(go => !PlayerLoop.scene.Contains(go));
			// Two targets can get through in one frame, each with its horn.
			int lost = lives - range.pointsToLose;
			if (lost > 0) {
				Assert.Contains(lost == 1 ? "sounds: hornSound\n" : "sounds: hornSound x" + lost + "\n", shown);
				lives = range.pointsToLose;
			}
		}
		Assert.True(lives <= 0);
		// Targets alive at once each lower the stored count that the others left.
		Assert.True(passed > 1);
		Assert.Equal(-passed, PlayerPrefs.GetInt("pointsToLose"));
		// Game over comes one frame after the lives run out, and the scene loads one frame after
		// that.
		Assert.Equal(FiringRangeController.FiringRangeState.PLAYING, range.currentState);
		game.Run("wait 1");
		Assert.Equal(FiringRangeController.FiringRangeState.GAMEOVER, range.currentState);
		Assert.StartsWith("scene: GameOverScene\n", game.Run("wait 1"));
	}

	static FiringRangeController Find () {
		return PlayerLoop.scene.Select(go => go.GetComponent<FiringRangeController>()).First(c => c != null);
	}
}

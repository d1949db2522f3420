using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine stand-in holds one scene for the process, so the tests run one at a time.
static class Play {

	// A new game, in GunPlayScene with that gun picked from its page.
	public static Game Gun (string gun) {
		Game game = new Game();
		game.Run("tap Select Gun");
		if (System.Array.IndexOf(Scenes.GunNames, gun) >= 10) {
			game.Run("tap SwitchPageToGuns2Button");
		}
		game.Run("tap " + gun);
		return game;
	}

	public static int Ammo (string shown) {
		return int.Parse(Regex.Match(shown, @"Bullets: (\d+)").Groups[1].Value);
	}

	public static T Find<T> () where T : Component {
		return PlayerLoop.scene.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).First(c => c != null);
	}
}

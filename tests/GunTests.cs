using System.Linq;
using UnityEngine;
using Xunit;

public class GunTests {

	// The count after a reload with rounds left (for the shell-by-shell guns, one shell added to
	// the count before it) and after an empty magazine; whether a reload starts at the first count.
	[Theory]
	[InlineData("A91", 31, true, 31, 30, true, false)]
	[InlineData("ACWR", 26, true, 27, 26, true, false)]
	[InlineData("AK74M", 30, true, 31, 30, true, false)]
	[InlineData("ASVAL", 20, true, 21, 20, true, false)]
	[InlineData("DAO12", 12, false, 11, 1, true, true)]
	[InlineData("EBR", 11, false, 11, 10, true, true)]
	[InlineData("L85A2", 30, true, 31, 30, true, false)]
	[InlineData("M16", 30, true, 31, 30, true, false)]
	[InlineData("M4A1", 30, true, 31, 30, true, false)]
	[InlineData("M60E4", 100, true, 101, 100, true, false)]
	[InlineData("M9", 15, false, 16, 15, true, false)]
	[InlineData("MP443", 15, false, 16, 15, true, false)]
	[InlineData("P90", 50, true, 51, 50, true, false)]
	[InlineData("PP19", 55, true, 55, 54, true, false)]
	[InlineData("SCARH", 20, true, 21, 20, true, false)]
	[InlineData("SCARL", 31, true, 31, 30, false, false)]
	[InlineData("SPAS12", 8, false, 7, 1, true, true)]
	[InlineData("SVD", 11, false, 11, 10, true, true)]
	public void FiresDryFiresAndReloadsByItsOwnRules (string gun, int full, bool automatic, int partial, int empty, bool dryFire, bool reloadsAgain) {
		Game game = Play.Gun(gun);
		string shown = game.Run("tap GunFireButton");
		Assert.Equal(full - 1, Play.Ammo(shown));
		Assert.Contains("ShotAudio\n", shown);
		Assert.Contains("FireParticle\n", shown);
		Assert.True(Play.Find<BulletBehaviour>().transform.position.x > 5);
		game.Run("wait 10");
		Assert.DoesNotContain(PlayerLoop.scene, go => go.activeSelf && go.GetComponent<BulletBehaviour>() != null);

		game.Run("wait 120");
		int left = Play.Ammo(game.Run("hold GunFireButton 90"));
		Assert.True(automatic ? left < full - 2 && left > 0 : left == full - 2);

		game.Run("tap GunReloadButton");
		Assert.Equal(partial, Play.Ammo(game.Run("wait 400")));
		Assert.Equal(reloadsAgain, game.Run("tap GunReloadButton").Contains("ReloadAudio"));
		shown = game.Run("wait 400");

		for (int i = 0; i < 120 && Play.Ammo(shown) > 0; i++) {
			game.Run("tap GunFireButton");
			shown = game.Run("wait 90");
		}
		Assert.Equal(0, Play.Ammo(shown));
		shown = game.Run("tap GunFireButton");
		Assert.Equal(dryFire, shown.Contains("NoAmmoAudio"));
		Assert.DoesNotContain("ShotAudio", shown);
		// The empty animation played when the last round went; it cuts off no aim or reload.
		shown += game.Run("tap GunAimButton") + game.Run("tap GunReloadButton");
		Assert.DoesNotContain("Empty", shown);
		if (empty > 1) {
			Assert.DoesNotContain("ShotAudio", game.Run("tap GunFireButton"));
		}
		Assert.Equal(empty, Play.Ammo(game.Run("wait 400")));
	}

	[Fact]
	public void AimSwitchesBetweenAimInAndAimOut () {
		Game game = Play.Gun("P90");
		Assert.Contains("animations: P90AimInAnimation\n", game.Run("tap GunAimButton"));
		Assert.Contains("animations: P90AimOutAnimation\n", game.Run("tap GunAimButton"));
		Assert.Contains("animations: P90AimInAnimation\n", game.Run("tap GunAimButton"));
	}

	[Fact]
	public void DragAndTiltTurnTheGun () {
		Game game = Play.Gun("M9");
		Transform gun = Play.Find<TouchLook>().transform;
		Assert.Contains("angles: (0.00, 355.00, 0.00)\n", game.Run("drag 10 0 6"));
		Assert.Contains("angles: (355.00, 355.00, 0.00)\n", game.Run("drag 0 10 6"));
		gun.GetComponent<TouchLook>().invertX = true;
		gun.GetComponent<TouchLook>().invertY = true;
		Assert.Contains("angles: (0.00, 0.00, 0.00)\n", game.Run("drag 10 10 6"));

		game.Run("tilt 0.5 0 60");
		Assert.InRange(gun.localEulerAngles.y, 4.99f, 5.01f);
		// At 10 degrees a second (the speed); a tilt longer than 1 is cut to 1: (-4, 3) turns as
		// (-0.8, 0.6), near (-8, 6) degrees once the turns about two axes are composed.
		game.Run("tilt 3 4 60");
		Assert.InRange(gun.localEulerAngles.x, 352.0f, 352.02f);
		Assert.InRange(gun.localEulerAngles.y, 11.03f, 11.05f);
	}
}

/*
 * Checks the player's weapons and HUD in the mission. Each test gets a fresh mission from the
 * field initializer, 100 frames after the Mission button, with the pistol selected. Shots go
 * through Game.Shot, which holds the fire button at 730 380 until the weapon's sound is printed.
 * Turns go through Game.Turn, at 600 pixels for 30 degrees. Results are read from printed sounds,
 * the gui and objects listings, and PlayerRotation's fields.
 */
using UnityEngine;
using Xunit;

public class WeaponTests
{
	readonly PlayerRotation player = Game.Mission();

	PlayerProperties Properties => player.SPlayerProperties;

	[Fact]
	public void HudShowsTheWeaponsAndButtons()
	{
		string output = Game.Run("gui");
		// The HUD labels include 2/10, 30/90, 8/ and ∞ beside the weapon buttons.
		foreach (string call in new[] { "Texture targetPointer", "Texture clockFG", "Texture clockBG", "Button texRL", "Label \"2/10\"", "Button texSecGun",
			"Label \"30/90\"", "Button texDifGun", "Label \"8/\"", "Label \"∞\"", "Button texSnipper", "Texture texFire", "Button texPause" })
			Assert.Contains(call, output);
	}

	[Fact]
	public void WeaponChoiceShowsTheGunAndIsSaved()
	{
		Assert.Equal(1, player.SelWeapon);
		Assert.Contains("Main Camera/GunTT", Game.Run("objects"));
		// Space picks the rocket launcher and down picks the machine gun. Only the chosen gun is
		// active, and the choice is saved as SelectedGun 2.
		Game.Run("key space");
		Assert.NotNull(Game.Find("RL"));
		Assert.Null(Game.Find("GunTT"));
		Game.Run("key down");
		Assert.NotNull(Game.Find("GunMachine"));
		Assert.Null(Game.Find("RL"));
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedGun"));
		// Loading the mission again brings back the saved machine gun.
		Game.Run("load 1", "frames 1");
		Assert.Equal(2, Game.Find("Main Camera").GetComponent<PlayerRotation>().SelWeapon);
		Assert.NotNull(Game.Find("GunMachine"));
		Vector3 aim = Game.Find("Main Camera").eulerAngles;
		// Clicking 60 250 picks the pistol without turning the camera, and saves SelectedGun 1.
		Game.Run("click 60 250");
		Assert.Equal(aim, Game.Find("Main Camera").eulerAngles);
		Assert.NotNull(Game.Find("GunTT"));
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedGun"));
		Game.Find("Main Camera").GetComponent<PlayerRotation>().counterRL = 0;
		// With no rockets left, neither the 60 90 button nor space takes the pistol out of hand.
		Game.Run("click 60 90", "key space");
		Assert.NotNull(Game.Find("GunTT"));
	}

	[Fact]
	public void PistolFiresEightThenReloads()
	{
		string output = Game.Run("hold 730 380");
		// Waits for eight shots from the held trigger, after which the reload animation plays.
		while (Game.Count(output, "sound TTFireSound") < 8)
			output += Game.Run("frames 1");
		Assert.True(Properties.GunTT.animation.IsPlaying("TTReload"));
		Assert.Equal(8, player.DplayerGunBurst);
	}

	[Fact]
	public void MachineGunFiresThirtyThenReloadsFromTheReserve()
	{
		Game.Run("key down");
		string output = Game.Run("hold 730 380");
		while (!output.Contains("sound ReloadSound"))
			output += Game.Run("frames 1");
		// Thirty shots are fired before the reload, leaving 60 of the 90 in reserve.
		Assert.Equal(30, Game.Count(output, "sound FireSound"));
		Assert.True(Properties.GunMachine.animation.IsPlaying("Reload"));
		Assert.Equal(30, player.playerGunBurst);
		Assert.Equal(60, player.countReload);
		Assert.Contains("GunFlame(Clone)", output + Game.Run("frames 1", "objects"));
		// The reload lasts more than 140 frames and less than 200.
		Assert.DoesNotContain("sound FireSound", Game.Run("frames 140"));
		Assert.Contains("sound FireSound", Game.Run("frames 60"));
		// With one round and an empty reserve, the gun fires one shot, does not reload, then plays
		// the empty sound.
		player.playerGunBurst = 1;
		player.countReload = 0;
		output = Game.Run("frames 100");
		Assert.Equal(1, Game.Count(output, "sound FireSound"));
		Assert.DoesNotContain("ReloadSound", output);
		Assert.Contains("sound EmptyBurstSound", output);
	}

	[Fact]
	public void RocketLauncherFiresTwoRockets()
	{
		Game.Run("key space");
		Assert.Contains("sound RLFireSound", Game.Shot("RLFireSound"));
		Assert.Equal(1, player.counterRL);
		Transform rocket = Game.Find("Rocket(Clone)");
		float z = rocket.position.z;
		Game.Run("frames 10");
		// A rocket moves more than 15 along +Z in ten frames. The launcher's Rocket child is
		// hidden and is back within 50 frames.
		Assert.True(rocket.position.z > z + 15);
		Assert.Null(Game.Find("Rocket"));
		Game.Run("frames 40");
		Assert.NotNull(Game.Find("Rocket"));
		Game.Shot("RLFireSound");
		Assert.Equal(0, player.counterRL);
		// After both rockets are fired, the trigger only gives the empty sound.
		Assert.Contains("sound EmptyBurstSound", Game.Run("frames 60", "hold 730 380", "frames 60", "release"));
		Assert.Null(Game.Find("Rocket"));
	}

	[Fact]
	public void HitsDependOnWhatTheRayMeets()
	{
		Game.Run("frames 10");
		GameObject soldier = GameObject.Find("Enemy");
		// The first pistol shot lands on the soldier straight ahead, after which its enemyPower is
		// 1.
		Assert.Contains("FireEffect(Clone)", Game.Shot() + Game.Run("objects"));
		Assert.Equal(1, soldier.GetComponent<EnemyRotation>().enemyPower);
		Game.Turn(-200);
		// After a 10 degree turn left the shot leaves no ragdoll. Turned back, a second hit kills
		// the soldier and leaves a ragdoll, which is gone within 250 frames.
		Assert.DoesNotContain("EnemyRagdoll(Clone)", Game.Shot() + Game.Run("objects"));
		Game.Turn(200);
		Assert.Contains("EnemyRagdoll(Clone)", Game.Shot() + Game.Run("objects"));
		Assert.False(soldier);
		Assert.DoesNotContain("EnemyRagdoll(Clone)", Game.Run("frames 250", "objects"));
		Game.Turn(-1200);
		// Turning -1200 pixels aims at the Container, 60 degrees left, and the shot gives metal.
		// Turning 600 more faces the Tower at 90 degrees, and the shot gives wood.
		Assert.Contains("sound metalSound", Game.Shot());
		Assert.Contains("MetalEffect(Clone)", Game.Run("frames 250") + Game.Shot() + Game.Run("objects"));
		Game.Turn(-600);
		Assert.Contains("WoodEffect(Clone)", Game.Shot() + Game.Run("objects"));
		Properties.playerHealth = 500;
		// Turning 3000 pixels (150 degrees) brings the aim to Health at 60 degrees right. Shooting
		// it removes it and raises health above 999.
		Game.Turn(3000);
		Game.Shot();
		Assert.Null(Game.Find("Health"));
		Assert.True(Properties.playerHealth > 999);
		// A rock placed where Health stood gives the terrain effect.
		new GameObject("Rock").AddComponent<Collider>().transform.position = new Vector3(17.3f, 2, 10);
		Assert.Contains("TerrainEffect(Clone)", Game.Shot() + Game.Run("objects"));
	}

	[Fact]
	public void RocketDestroysMiniTankAndHelicopter()
	{
		GameObject tank = GameObject.Find("EnemyAI").GetComponent<CharacterEnemyAI>().miniTankArray[0];
		Game.Run("key space");
		tank.SetActive(true);
		tank.transform.position = new Vector3(0, 2, 10);
		Game.Shot("RLFireSound");
		Game.Run("key down");
		Game.Turn(1200);
		Game.Shot("FireSound");
		Game.Run("frames 30");
		Assert.False(tank);
		// The explosion is 1.5 short of the tank's centre along z, which is the radius given to
		// the tank's collider.
		Assert.Contains("Explosion(Clone) pos (0.0, 2.0, 8.5)", Game.Run("objects"));
		Game.Turn(-1200);
		Game.Run("frames 150", "key space");
		Game.Find("Apache(Clone)").position = new Vector3(0, 2, 10);
		Game.Shot("RLFireSound");
		Game.Run("frames 30");
		// The helicopter, moved onto the same spot, is gone 30 frames after a rocket.
		Assert.Null(Game.Find("Apache(Clone)"));
	}

	[Fact]
	public void HealthBarIsFullAfterAPickupThatFollowsDamage()
	{
		string full = Game.Run("gui").Split("Texture clockFG")[1].Split('\n')[0];
		Properties.playerHealth = 500;
		Game.Run("frames 1");
		Game.Turn(1200);
		Game.Shot();
		// After the pickup the bar matches its full drawing, though health had been set to 500.
		Assert.Equal(full, Game.Run("gui").Split("Texture clockFG")[1].Split('\n')[0]);
	}

	[Fact]
	public void SniperZoomsAndDrawsTheScope()
	{
		Camera camera = Camera.main;
		Assert.Contains("Texture snipper", Game.Run("key z", "gui"));
		// Key z zooms to a field of view of 10 and draws the scope. The click at 760 220 goes back
		// to 40 without it.
		Assert.Equal(10, camera.fieldOfView);
		Assert.DoesNotContain("Texture snipper", Game.Run("click 760 220", "gui"));
		Assert.Equal(40, camera.fieldOfView);
	}

	[Fact]
	public void MouseLookTurnsTheCameraWithinLimits()
	{
		Transform camera = Game.Find("Main Camera");
		Game.Turn(600);
		Assert.Equal(30f, camera.eulerAngles.y, 3);
		Game.Run("move 20 470", "hold 20 470", "move 20 1", "release");
		// A drag up the screen stops pitch at 340 (-20). A drag starting at x 660 does not turn
		// the camera.
		Assert.Equal(340f, camera.eulerAngles.x, 3);
		Game.Run("move 660 300", "hold 660 300", "move 790 400", "release");
		Assert.Equal(30f, camera.eulerAngles.y, 3);
		// While paused, drags do not turn the camera.
		Game.Run("key escape");
		Game.Turn(600);
		Assert.Equal(30f, camera.eulerAngles.y, 3);
		player.isPause = false;
		Game.Run("key z");
		Game.Turn(-600);
		// While zoomed, 600 pixels turn only 18 degrees, from 30 to 12, and sensitivityX is 0.3.
		Assert.Equal(12f, camera.eulerAngles.y, 3);
		Assert.Equal(0.3f, camera.GetComponent<MouseLock>().sensitivityX);
	}

	[Fact]
	public void PauseOffersResumeRestartAndMenu()
	{
		// 770 40 pauses. 250 230 resumes with an ad, 390 230 restarts level 1, and 530 230 goes to
		// the menu.
		string output = Game.Run("click 770 40", "gui");
		Assert.Contains("Label \"Paused\"", output);
		Assert.DoesNotContain("Button texRL", output);
		output = Game.Run("click 250 230", "gui");
		Assert.Contains("StartApp: showAd", output);
		Assert.Contains("Button texRL", output);
		Assert.Contains("LoadLevel 1", Game.Run("key escape", "click 390 230"));
		Assert.Contains("LoadLevel 0", Game.Run("frames 1", "key escape", "click 530 230"));
	}

	[Fact]
	public void GameOverHidesTheGuns()
	{
		Properties.playerHealth = 0;
		string output = Game.Run("frames 1", "gui", "objects");
		Assert.Contains("Label \"Game Over\"", output);
		Assert.Contains("Button texRestart", output);
		Assert.Contains("Button texMenu", output);
		// No listed object or drawing with "Gun" in its name remains.
		Assert.DoesNotContain("Gun", output);
		Assert.Contains("LoadLevel 0", Game.Run("click 510 230"));
	}

	[Fact]
	public void WeaponsAreSilentWithSoundOff()
	{
		Game.Fresh();
		// Sound is switched off on the menu first. Both weapons still fire, but nothing prints a
		// sound.
		Game.Run("click 740 290", "click 400 230", "frames 100");
		string output = Game.Run("hold 730 380", "frames 30", "release", "key space", "hold 730 380", "frames 30", "release");
		Assert.DoesNotContain("sound", output);
		PlayerRotation silent = Game.Find("Main Camera").GetComponent<PlayerRotation>();
		Assert.True(silent.DplayerGunBurst < 8);
		Assert.Equal(1, silent.counterRL);
	}
}

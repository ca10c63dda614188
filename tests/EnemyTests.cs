/*
 * Checks the mission's enemies by typing host commands through Game and reading back scene
 * objects, fields, PlayerPrefs and printed output. xUnit builds the class once per test, so the
 * field initializer gives each test a fresh mission: PlayerPrefs cleared and 100 frames already
 * run after the Mission button. Resume instead saves a checkpoint in PlayerPrefs and restarts, so
 * the mission starts from that checkpoint. Times are counted in frames. Kill and direct field
 * writes skip combat where a test only needs its outcome.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	readonly PlayerRotation player = Game.Mission();

	static CharacterEnemyAI Enemies => GameObject.Find("EnemyAI").GetComponent<CharacterEnemyAI>();

	/// <summary>
	/// Counts the active soldiers of every wave, since each soldier is named "Enemy".
	/// </summary>
	static int Soldiers() => Engine.objects.Count(g => g.name == "Enemy" && g.activeInHierarchy);

	static void Kill(GameObject[] wave)
	{
		foreach (GameObject soldier in wave)
			Object.Destroy(soldier);
	}

	// A new run with a saved checkpoint, into the mission from the menu.
	static string Resume(int level)
	{
		// Fresh wipes PlayerPrefs first. The level is saved before Restart so the new run reads
		// it, and then the click hits the Mission button.
		Game.Fresh();
		PlayerPrefs.SetInt("loadLevel", level);
		PlayerPrefs.Save();
		Game.Restart();
		return Game.Run("click 400 230", "frames 1");
	}

	/// <summary>
	/// The absolute value is taken because q and -q are the same rotation. A result of 1 means the
	/// rotations are equal.
	/// </summary>
	static float Dot(Quaternion a, Quaternion b) => System.Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w);

	[Fact]
	public void FirstWaveGrowsFromThreeToEight()
	{
		Assert.Equal(3, Soldiers());
		Assert.All(Enemies.firstWaypointEnemyArray.Take(3), s => Assert.True(s.animation.isPlaying));
		Assert.Equal(0, PlayerPrefs.GetInt("loadLevel", -1));
		// Counting the 100 frames Game.Mission ran, the fourth soldier comes between 440 and 460
		// frames into the mission, and all eight are there by 1660.
		Game.Run("frames 340");
		Assert.Equal(3, Soldiers());
		Game.Run("frames 20");
		Assert.Equal(4, Soldiers());
		Game.Run("frames 1200");
		Assert.Equal(8, Soldiers());
	}

	[Fact]
	public void SoldiersFireAtThePlayer()
	{
		float health = player.SPlayerProperties.playerHealth;
		Game.Run("frames 10");
		// Health drops by 0.6 over the first ten frames, to two decimals.
		Assert.Equal(health - 0.6f, player.SPlayerProperties.playerHealth, 2);
		for (int i = 0; i < 400 && !Game.Find("Sparks(Clone)"); i++)
			Game.Run("frames 1");
		Transform spark = Game.Find("Sparks(Clone)"), target = Game.Find("EnemyFirePos");
		float distance = (spark.position - target.position).magnitude;
		Game.Run("frames 2");
		Assert.True((spark.position - target.position).magnitude < distance);
		// A dot above 0.9 keeps the spark's heading within about 26 degrees of its target.
		Assert.True(Vector3.Dot(spark.forward, (target.position - spark.position).normalized) > 0.9f);
		Assert.Contains(Enemies.firstWaypointEnemyArray, s => s.transform.Find("Flame").gameObject.activeSelf && s.transform.Find("EnemyAudio").gameObject.activeSelf);
		Game.Run("frames 35");
		Assert.False(spark);
		// Escape pauses the game: sparks and flames go, the soldiers play "Default", and health
		// stops falling.
		Game.Run("key escape", "frames 50");
		health = player.SPlayerProperties.playerHealth;
		Assert.Null(Game.Find("Sparks(Clone)"));
		Assert.Null(Game.Find("Flame"));
		Assert.All(Enemies.firstWaypointEnemyArray.Take(3), s => Assert.True(s.animation.IsPlaying("Default")));
		Game.Run("frames 10");
		Assert.Equal(health, player.SPlayerProperties.playerHealth);
		player.isPause = false;
		// The pause is lifted through the field. Health of 0.03 runs out in one frame, which gives
		// Game Over and removes Player.
		player.SPlayerProperties.playerHealth = 0.03f;
		Assert.Contains("Label \"Game Over\"", Game.Run("frames 1", "gui"));
		Assert.Null(Game.Find("Player"));
	}

	[Fact]
	public void SoldiersTurnToTheCameraAboutYOnly()
	{
		Transform soldier = Enemies.firstWaypointEnemyArray[1].transform;
		Game.Run("frames 200");
		Vector3 toCamera = Game.Find("Main Camera").position - soldier.position;
		// The soldier's yaw matches the level direction to the camera to one decimal place, and
		// its pitch and roll stay exactly zero.
		Assert.Equal(Quaternion.LookRotation(new Vector3(toCamera.x, 0, toCamera.z)).eulerAngles.y, soldier.eulerAngles.y, 1);
		Assert.Equal(0f, soldier.eulerAngles.x);
		Assert.Equal(0f, soldier.eulerAngles.z);
	}

	[Fact]
	public void ClearedCheckpointMovesThePlayerToTheNextWave()
	{
		// While tank 0 is active, the dead wave does not clear the checkpoint, so PlayerSpawn
		// stays at z = 0 until the tank is gone.
		Enemies.miniTankArray[0].SetActive(true);
		Kill(Enemies.firstWaypointEnemyArray);
		Game.Run("frames 100");
		Assert.Equal(0f, Game.Find("PlayerSpawn").position.z);
		Object.Destroy(Enemies.miniTankArray[0]);
		Game.Run("frames 100");
		Assert.True(CharacterEnemyAI.isCheckPointsClear);
		Assert.InRange(Game.Find("PlayerSpawn").position.z, 5, 30);
		string output = Game.Run("frames 300");
		// The spawn stops on Checkpoint1 and saves it as the level to resume from. This wave shows
		// no ad.
		Assert.Equal(new Vector3(0, 0, 60), Game.Find("PlayerSpawn").position);
		Assert.Equal(3, Enemies.secondWaypointEnemyArray.Count(s => s.activeSelf));
		Assert.Equal(1, PlayerPrefs.GetInt("loadLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevels"));
		Assert.DoesNotContain("showAd", output);
	}

	[Fact]
	public void SavedCheckpointResumesOneBeforeAndShowsTheWavesAd()
	{
		// Resume(3) starts on Checkpoint2 (z = 120), one before the saved level. The spawn then
		// moves to Checkpoint3 (z = 180), where an ad is shown.
		Resume(3);
		Assert.InRange(Game.Find("PlayerSpawn").position.z, 120, 120.5f);
		Assert.Contains("StartApp: showAd", Game.Run("frames 320"));
		Assert.Equal(new Vector3(0, 0, 180), Game.Find("PlayerSpawn").position);
		Assert.Equal(3, Enemies.forthWaypointEnemyArray.Count(s => s.activeSelf));
		Assert.Equal(0, Enemies.thirdWaypointEnemyArray.Count(s => s.activeSelf));
	}

	[Fact]
	public void MiniTankFiresBurstsAtThePlayer()
	{
		Resume(2);
		Game.Run("frames 300");
		GameObject tank = Enemies.miniTankArray[0];
		// Tank 0, at Checkpoint2, is still inactive after 300 frames and becomes active within the
		// 500 that follow.
		Assert.False(tank.activeSelf);
		var fired = new Dictionary<GameObject, int>();
		string output = "";
		for (int frame = 0; frame < 500; frame++)
		{
			output += Game.Run("frames 1");
			// Each bullet clone is stored with the frame on which it first appears.
			foreach (GameObject bullet in Engine.objects.Where(g => g.name == "MiniTankBullet(Clone)" && !fired.ContainsKey(g)))
				fired[bullet] = frame;
		}
		Assert.True(tank.activeSelf);
		List<int> at = fired.Values.OrderBy(f => f).ToList();
		// The first shot comes near frame 150, then fifteen shots 10 to 12 frames apart, then a
		// gap of 100 to 160 frames before the next burst.
		Assert.InRange(at[0], 148, 152);
		Assert.All(Enumerable.Range(1, 14), i => Assert.InRange(at[i] - at[i - 1], 10, 12));
		Assert.InRange(at[15] - at[14], 100, 160);
		Assert.Contains("sound enemyAudio", output);
		Kill(Enemies.thirdWaypointEnemyArray);
		Game.Run("frames 1");
		PlayerProperties properties = Game.Find("Player").GetComponent<PlayerProperties>();
		float health = properties.playerHealth;
		Game.Run("frames 300");
		float lost = health - properties.playerHealth;
		// With the wave dead, health falls in whole multiples of 7.
		Assert.True(lost >= 7 && System.Math.Abs(lost / 7 - System.Math.Round(lost / 7)) < 0.01f);
		Assert.False(CharacterEnemyAI.isCheckPointsClear);
	}

	[Fact]
	public void HelicopterComesAgainAfterItIsDestroyed()
	{
		Assert.Null(Game.Find("Apache(Clone)"));
		Game.Run("frames 160");
		Transform heli = Game.Find("Apache(Clone)"), fan = Game.Find("BackFan"), top = Game.Find("TopFan");
		// The first helicopter appears on one of the seven start points within 160 frames.
		Assert.Contains(GameObject.Find("HeliSpawner").GetComponent<HeliInstantiate>().heliStartPosition, p => (p.position - heli.position).magnitude < 0.01f);
		Quaternion back = fan.localRotation, topStart = top.localRotation;
		Game.Run("frames 1");
		// Each frame, the back fan turns 20 degrees about local X and the top fan 20 degrees about
		// local Z.
		Assert.Equal(1f, Dot(fan.localRotation, back * Quaternion.Euler(20, 0, 0)), 4);
		Assert.Equal(1f, Dot(top.localRotation, topStart * Quaternion.Euler(0, 0, 20)), 4);
		Assert.Equal(heli.position, Game.Find("HeliFollower").position);
		Assert.True(heli.GetComponent<AudioSource>().enabled);
		PlayerPrefs.SetString("SoundOn", "False");
		Game.Run("frames 1");
		Assert.False(heli.GetComponent<AudioSource>().enabled);
		Object.Destroy(heli.gameObject);
		// After the helicopter is destroyed, none returns for 8900 frames, and one does within the
		// next 150.
		Game.Run("frames 8900");
		Assert.Null(Game.Find("Apache(Clone)"));
		Game.Run("frames 150");
		Assert.NotNull(Game.Find("Apache(Clone)"));
	}
}

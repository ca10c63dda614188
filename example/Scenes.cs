// The scenes, built in code as the editor's scene files would hold them (no art: blank textures, named clips).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// A clip carries only its name; nothing else is set.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };

	// Sets each AudioClip field of the script to a clip named after the field.
	static void Clips(object script)
	{
		// GetFields finds only public fields, so a private AudioClip field is left unset. Each
		// clip's name equals the name of the field it sits in.
		foreach (FieldInfo f in script.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(script, Clip(f.Name));
	}

	/// <summary>
	/// The tag defaults to "Untagged", which the host's objects listing leaves out. With the
	/// default radius of zero, no Collider is added.
	/// </summary>
	static GameObject Make(string name, Vector3 localPosition, GameObject parent = null, string tag = "Untagged", float radius = 0)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent?.transform;
		// This is set after the parent, so the offset counts from the parent. With no parent it is
		// a world position.
		g.transform.localPosition = localPosition;
		if (radius > 0)
			g.AddComponent<Collider>().radius = radius;
		return g;
	}

	static GameObject Prefab(string name, float radius = 0)
	{
		// Made at the origin, untagged, with no parent and, by default, no collider.
		GameObject g = Make(name, Vector3.zero, null, "Untagged", radius);
		Engine.Prefab(g);
		return g;
	}

	/// <summary>
	/// Three empty custom styles, so indexes 0 to 2 of customStyles exist.
	/// </summary>
	static GUISkin Skin() => new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };

	// 0: the main menu, its camera circling the hovertank.
	public static void Menu()
	{
		var hovertank = new GameObject("Hovertank");
		var menuAudio = new GameObject("MenuAudio");
		menuAudio.AddComponent<AudioSource>().clip = Clip("music");
		var m = new GameObject("Menu").AddComponent<menu>();
		m.mySkin = Skin();
		m.Yes = new Texture2D(64, 64) { name = "Yes" };
		m.No = new Texture2D(64, 64) { name = "No" };
		m.MenuAudio = menuAudio;
		m.shareClass = m.gameObject.AddComponent<Share>();
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		// SmoothLookAt gets the hovertank's transform as its target.
		camera.AddComponent<SmoothLookAt>().target = hovertank.transform;
	}

	// 1: the mission. The checkpoints lie 60 apart along +Z; the player's camera stands 2 above PlayerSpawn.
	public static void Mission()
	{
		// Eleven checkpoints, Checkpoint0 to Checkpoint10, at z = 0, 60, ..., 600.
		GameObject[] checkpoints = Enumerable.Range(0, 11).Select(k => Make("Checkpoint" + k, new Vector3(0, 0, 60 * k))).ToArray();
		GameObject spawn = Make("PlayerSpawn", Vector3.zero);
		// The spawn's points are the checkpoints in order, with index k at z = 60k.
		spawn.AddComponent<waypoint>().points = checkpoints.Select(c => c.transform).ToArray();

		// The camera is a child of PlayerSpawn, so it goes wherever the spawn is moved.
		GameObject camera = Make("Main Camera", new Vector3(0, 2, 0), spawn, "MainCamera");
		camera.AddComponent<Camera>();
		var player = camera.AddComponent<PlayerRotation>();
		player.character = camera.AddComponent<CharacterController>();
		camera.AddComponent<MouseLock>().SPlayerRotation = player;
		// All three guns share one offset, ahead of and below the camera. Only GunTT starts
		// active.
		GameObject[] guns = new[] { "GunTT", "GunMachine", "RL" }.Select(n => Make(n, new Vector3(0.3f, -0.3f, 0.6f), camera)).ToArray();
		foreach (GameObject gun in guns)
		{
			gun.AddComponent<Animation>();
			gun.SetActive(gun == guns[0]);
		}
		player.rlRocket = Make("Rocket", new Vector3(0, 0, 0.3f), guns[2]);
		player.rlRocket.AddComponent<Rigidbody>();
		player.prefebRLPartical = Make("RLParticle", new Vector3(0, 0, 0.5f), guns[2]);
		player.gunFireFlamePos = Make("GunFlamePosition", new Vector3(0, 0, 0.5f), guns[1]);
		player.enemyFirePos = Make("EnemyFirePos", new Vector3(0, 0, 1), camera);
		player.cameraPos = camera;
		player.guiSkin = Skin();
		player.snipper = new Texture2D(64, 64) { name = "snipper" };
		Clips(player);
		player.prefebFireEffect = Prefab("FireEffect");
		player.prefebMetal = Prefab("MetalEffect");
		player.prefebWood = Prefab("WoodEffect");
		player.prefebTerrain = Prefab("TerrainEffect");
		player.prefabExplosion = Prefab("Explosion");
		player.enemyRegdollPrefab = Prefab("EnemyRagdoll");
		player.gunFireFlame = Prefab("GunFlame");

		// A separate Player object, tagged "Player" with a 1.5 collider, stands at the camera's
		// local position under the same spawn. It is linked both ways with PlayerRotation.
		var properties = Make("Player", new Vector3(0, 2, 0), spawn, "Player", 1.5f).AddComponent<PlayerProperties>();
		properties.SPlayerRotation = player;
		properties.GunTT = guns[0];
		properties.GunMachine = guns[1];
		properties.RL = guns[2];
		player.SPlayerProperties = properties;

		// Container and Health mirror each other at x = ±17.3, z = 10, which is 60 degrees to
		// either side of straight ahead from the camera at (0, 2, 0). The Tower is 20 to the left,
		// at 90 degrees.
		Make("Container", new Vector3(-17.3f, 2, 10), null, "Container", 1.5f);
		Make("Health", new Vector3(17.3f, 2, 10), null, "Health", 0.5f);
		Make("Tower", new Vector3(-20, 2, 0), null, "Tower", 2);

		var enemies = Make("EnemyAI", Vector3.zero).AddComponent<CharacterEnemyAI>();
		enemies.SPlayerRotation = player;
		enemies.playerObject = properties;
		enemies.SparkPrefab = Prefab("Sparks");
		enemies.SparkPrefab.AddComponent<Rigidbody>();
		enemies.SparkPrefab.AddComponent<EnemyBulletRotate>().speed = 5;
		// Eight soldiers for each of the eleven checkpoints. waves[k] stands at checkpoint k and
		// goes to the field of that ordinal.
		GameObject[][] waves = checkpoints.Select(c => Enumerable.Range(0, 8).Select(i => Soldier(c, i)).ToArray()).ToArray();
		enemies.firstWaypointEnemyArray = waves[0];
		enemies.secondWaypointEnemyArray = waves[1];
		enemies.thirdWaypointEnemyArray = waves[2];
		enemies.forthWaypointEnemyArray = waves[3];
		enemies.fifthWaypointEnemyArray = waves[4];
		enemies.sixthWaypointEnemyArray = waves[5];
		enemies.seventhWaypointEnemyArray = waves[6];
		enemies.eighthWaypointEnemyArray = waves[7];
		enemies.ninthWaypointEnemyArray = waves[8];
		enemies.tenthWaypointEnemyArray = waves[9];
		enemies.eleventhWaypointEnemyArray = waves[10];

		GameObject bullet = Prefab("MiniTankBullet", 0.2f);
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<MIniTanksBulletCollision>().playerObject = properties;
		// The checkpoint of each mini tank: the wave that starts it is there (tank 6 is started by no wave).
		enemies.miniTankArray = new[] { 2, 3, 4, 5, 6, 7, 10, 8, 9 }.Select(k =>
		{
			// Each tank stands 20 to the right of and 20 beyond its checkpoint, 1.5 up. For
			// checkpoint 2 that is (20, 1.5, 140).
			GameObject tank = Make("MiniTank", checkpoints[k].transform.position + new Vector3(20, 1.5f, 20), null, "MiniTank", 1.5f);
			tank.AddComponent<AudioSource>();
			var ai = tank.AddComponent<MiniTankAI>();
			ai.bullet = bullet.transform;
			ai.bulletPosition = Make("BulletPosition", Vector3.zero, tank).transform;
			ai.SPlayerRotation = player;
			Clips(ai);
			// Tanks are built inactive.
			tank.SetActive(false);
			return tank;
		}).ToArray();

		GameObject apache = Make("Apache", Vector3.zero, null, "Heli", 3);
		apache.AddComponent<AudioSource>().clip = Clip("heli");
		var spin = apache.AddComponent<HeliMainWingSpin>();
		spin.backFan = Make("BackFan", new Vector3(0, 1, -5), apache);
		spin.topfan = Make("TopFan", new Vector3(0, 2, 0), apache);
		// Apache is registered only after its fans have been added as children.
		Engine.Prefab(apache);
		GameObject spawner = Make("HeliSpawner", Vector3.zero);
		var heli = spawner.AddComponent<HeliInstantiate>();
		heli.heli = apache.transform;
		// Seven start points at x = -60, -40, ..., 60, all at height 10 and z = 50, under the
		// spawner.
		heli.heliStartPosition = Enumerable.Range(0, 7).Select(i => Make("HeliStart" + i, new Vector3(20 * i - 60, 10, 50), spawner).transform).ToArray();
		Make("HeliFollower", Vector3.zero).AddComponent<folowHeli>();
	}

	// Soldier i of a wave: 20 ahead of the checkpoint, the first straight ahead, the others 10 degrees apart on either side.
	static GameObject Soldier(GameObject checkpoint, int i)
	{
		// (i + 1) / 2 is integer division. So i = 0 gives 0, i = 1 and 2 give -10 and 10, and so
		// on up to i = 7 at -40. Odd soldiers go to one side and even soldiers to the other.
		float angle = (i + 1) / 2 * (i % 2 == 1 ? -10 : 10) * Mathf.Deg2Rad;
		// For i = 1 the soldier stands at about (-3.47, 1, 19.70) from the checkpoint, 20 away
		// from it.
		GameObject soldier = Make("Enemy", checkpoint.transform.position + new Vector3(20 * (float)Math.Sin(angle), 1, 20 * (float)Math.Cos(angle)), null, "Enemy1", 1);
		// Turned 180 degrees about Y so that it faces -Z, back toward the checkpoints before it.
		soldier.transform.rotation = Quaternion.Euler(0, 180, 0);
		soldier.AddComponent<Animation>();
		soldier.AddComponent<EnemyRotation>();
		foreach (string part in new[] { "Sparks", "Flame", "EnemyAudio" })
			Make(part, new Vector3(0, 1, 0.5f), soldier).SetActive(false);
		// The lookup is by name, so this must come after the loop that made EnemyAudio.
		soldier.transform.Find("EnemyAudio").gameObject.AddComponent<AudioSource>().clip = Clip("EnemyAudio");
		soldier.SetActive(false);
		return soldier;
	}

	// 2: the scripts that no level uses: a camera to move, an ad button, a cannon shell heading for a container.
	public static void Unused()
	{
		// The camera starts on CameraWaypoint1's position.
		GameObject camera = Make("Main Camera", new Vector3(0, 5, -10), null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraMove>();
		Make("CameraWaypoint1", new Vector3(0, 5, -10));
		Make("CameraWaypoint2", new Vector3(10, 5, -10));
		Make("Ads", Vector3.zero).AddComponent<showAd>();
		GameObject shell = Make("CannonShell", new Vector3(0, 1, 0), null, "Untagged", 0.3f);
		shell.AddComponent<Rigidbody>();
		shell.AddComponent<CannonBullet>().bulletspeed = 10;
		var shellBullet = shell.AddComponent<bullet>();
		// The bullet component's v is the shell's own transform.
		shellBullet.v = shell.transform;
		shellBullet.prefebExplosion = Prefab("Explosion");
		// The container stands 20 ahead of the shell along +Z, at the same height.
		Make("Container", new Vector3(0, 1, 20), null, "Container", 2);
	}
}

using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the host does, from a fresh start, and gives what it printed.
static class Game
{
	/// <summary>
	/// Saved prefs are wiped and saved before the restart, so no earlier test's choices carry over.
	/// </summary>
	public static void Fresh()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Restart();
	}

	// A new run of the program: the game's statics as they start, PlayerPrefs as saved.
	public static void Restart()
	{
		// Statics outlive a scene load in this process, so they are reset by hand. Otherwise a
		// previous test's flags would leak into the next one.
		menu.isQuit = menu.isPlay = false;
		PlayerRotation.isSnipper = CharacterEnemyAI.isCheckPointsClear = waypoint.isNextPointActive = false;
		Host.Start();
	}

	public static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string c in commands)
				Host.Run(c);
		}
		finally
		{
			// The console is restored even when a command throws.
			Console.SetOut(console);
		}
		// Any output containing "Exception" fails the calling test.
		Assert.DoesNotContain("Exception", output.ToString());
		return output.ToString();
	}

	public static Transform Find(string name) => GameObject.Find(name)?.transform;

	/// <summary>
	/// One more piece than matches: "xax" split on "x" gives 3 pieces, which means 2 matches.
	/// </summary>
	public static int Count(string output, string what) => output.Split(what).Length - 1;

	// From the menu's Mission button into the mission, 2 s of play.
	public static PlayerRotation Mission()
	{
		Fresh();
		Run("click 400 230", "frames 100");
		return Find("Main Camera").GetComponent<PlayerRotation>();
	}

	// Holds the fire button until the weapon fires once (its sound), then lets go.
	public static string Shot(string sound = "TTFireSound")
	{
		string output = Run("hold 730 380");
		// Gives up after 200 frames if the sound never comes.
		for (int i = 0; i < 200 && !output.Contains(sound); i++)
			output += Run("frames 1");
		return output + Run("release");
	}

	// Turns the camera by mouse drags in the left of the screen, 600 pixels (30 degrees) at the most each.
	public static void Turn(int pixels)
	{
		for (int step; pixels != 0; pixels -= step)
		{
			// For example, 1200 becomes two drags of 600, and -200 becomes one drag of -200.
			step = Math.Clamp(pixels, -600, 600);
			// Right drags start at x 20 and left drags at 620, so a 600-pixel drag ends between 20
			// and 620.
			int from = step > 0 ? 20 : 620;
			Run($"move {from} 400", $"hold {from} 400", $"move {from + step} 400", "release");
		}
	}
}

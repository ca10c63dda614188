using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the host does, from a fresh start, and gives what it printed.
static class Game
{
	public static void Fresh()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Restart();
	}

	// A new run of the program: the game's statics as they start, PlayerPrefs as saved.
	public static void Restart()
	{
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
			Console.SetOut(console);
		}
		Assert.DoesNotContain("Exception", output.ToString());
		return output.ToString();
	}

	public static Transform Find(string name) => GameObject.Find(name)?.transform;
}

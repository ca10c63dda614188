// The host, in Unity's place: builds the scenes, reads typed commands, runs frames and prints what the game shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Finger positions from the last touch command. deltaPosition is measured against them, and an
	/// Ended touch empties them.
	/// </summary>
	static Vector2[] fingers = new Vector2[0];

	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start() => Engine.Start(Scenes.Menu, Scenes.Mission, Scenes.Unused);

	// One command; each but `objects` runs frames.
	public static void Run(string line)
	{
		// Anything after '#' is dropped, so a blank line or a line holding only a remark does
		// nothing and runs no frame.
		string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		float F(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
		// Typed y counts down from the top of the screen and is flipped here. With a screen 480
		// high, "click 400 230" puts the mouse at (400, 250).
		Vector3 Point(int i) => new Vector3(F(i), Screen.height - F(i + 1), 0);
		switch (words[0])
		{
			case "frames":
				// The count is compared as a float, so "frames 2.5" runs three frames.
				for (int i = 0; i < F(1) && !Engine.quit; i++)
					Engine.Frame();
				return;
			case "click":
				Input.mousePosition = Point(1);
				Input.mouseButton = Input.mouseButtonDown = true;
				// The press lasts one frame. The release is only seen on the frame of the next
				// command.
				Engine.Frame();
				Input.mouseButton = false;
				return;
			case "hold":
				Input.mousePosition = Point(1);
				Input.mouseButton = Input.mouseButtonDown = true;
				break;
			case "move":
				Input.mousePosition = Point(1);
				break;
			case "release":
				Input.mouseButton = false;
				break;
			case "key":
				Input.keys.Add(words[1]);
				break;
			case "scroll":
				Input.scrollWheel = F(1);
				break;
			case "touch":
				var phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), words[1], true);
				// The words after the phase are x y pairs, one per finger. The integer division
				// leaves out an odd last word.
				Vector2[] now = Enumerable.Range(0, (words.Length - 2) / 2).Select(i => (Vector2)Point(2 + 2 * i)).ToArray();
				// Fingers that are new, or any touch that has just Began, get a zero delta. For
				// example, "touch began 400 240" then "touch moved 490 240" gives the moved finger
				// a delta of (90, 0), because the y flip cancels out.
				Input.touches = now.Select((p, i) => new Touch { phase = phase, position = p,
					deltaPosition = i < fingers.Length && phase != TouchPhase.Began ? p - fingers[i] : new Vector2() }).ToArray();
				fingers = phase == TouchPhase.Ended ? new Vector2[0] : now;
				break;
			case "load":
				Application.LoadLevel((int)F(1));
				break;
			case "gui":
				Engine.Frame();
				Engine.gui.ForEach(Console.WriteLine);
				return;
			case "objects":
				foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy))
				{
					string path = g.name;
					for (Transform t = g.transform.parent; t != null; t = t.parent)
						path = t.gameObject.name + "/" + path;
					Console.WriteLine(path + (g.tag == "Untagged" ? "" : " [" + g.tag + "]") + " pos " + g.transform.position + " rot " + g.transform.eulerAngles);
				}
				return;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				return;
		}
		// Commands that only change input fall through to here and run one frame each.
		Engine.Frame();
	}
}

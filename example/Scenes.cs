// The scenes, built in code as the editor's scene files would hold them (no art: blank textures, named clips).
using UnityEngine;

public static class Scenes
{
	static AudioClip Clip(string name) => new AudioClip { name = name };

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
		camera.AddComponent<SmoothLookAt>().target = hovertank.transform;
	}

	// 1: the mission.
	public static void Mission()
	{
	}

	// 2: the scripts that no level uses.
	public static void Unused()
	{
	}
}

/*
 * Checks the main menu scene from a clean start. The constructor runs Game.Fresh for every test,
 * so PlayerPrefs are empty and the menu is loaded. Clicks hit buttons by screen position, and
 * "gui" lists what the menu drew in its frame.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	public MenuTests() => Game.Fresh();

	[Fact]
	public void MenuShowsItsButtonsAndAnAd()
	{
		string output = Game.Run("gui");
		// The ad SDK is asked to load, then show, then load again, in that order.
		Assert.Contains("StartApp: loadAd\nStartApp: showAd\nStartApp: loadAd", output);
		foreach (string call in new[] { "Texture texTitle", "Button musicOn", "Button texSoundOn", "Button missionBtn", "Button texApp", "Button texShare" })
			Assert.Contains(call, output);
	}

	[Fact]
	public void MusicAndSoundTogglesAreSavedForTheNextRun()
	{
		// 740 180 is the music toggle and 740 290 the sound toggle. Both are saved as "False", and
		// the music object goes at once.
		Game.Run("click 740 180", "click 740 290");
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.DoesNotContain("MenuAudio", Game.Run("objects"));
		// After a restart, the saved settings show the Off buttons and keep MenuAudio away until
		// music is switched back on.
		Game.Restart();
		string output = Game.Run("gui", "objects");
		Assert.Contains("Button musicOff", output);
		Assert.Contains("Button texSoundOff", output);
		Assert.DoesNotContain("MenuAudio", output);
		output = Game.Run("click 740 180", "gui", "objects");
		Assert.Contains("Button musicOn", output);
		Assert.Contains("MenuAudio", output);
	}

	[Fact]
	public void AppAndShareOpenTheStorePage()
	{
		string url = "OpenURL https://play.google.com/store/apps/details?id=com.example.game";
		// The App button (50 140) and the Share button (50 360) open the same page. A click at 50
		// 50 opens nothing.
		Assert.Contains(url, Game.Run("click 50 140"));
		Assert.Contains(url, Game.Run("click 50 360"));
		Assert.DoesNotContain("OpenURL", Game.Run("click 50 50"));
	}

	[Fact]
	public void EscapeOpensTheQuitDialog()
	{
		Game.Run("key escape");
		Vector3 camera = Game.Find("Main Camera").position;
		string output = Game.Run("frames 10", "gui");
		Assert.Equal(camera, Game.Find("Main Camera").position);
		Assert.Contains("Texture texBG", output);
		Assert.Contains("Button Yes", output);
		Assert.DoesNotContain("Button missionBtn", output);
		Assert.DoesNotContain("OpenURL", Game.Run("click 50 140"));
		// 530 300 closes the dialog and lets the camera move again. After a new escape, 260 300
		// quits.
		Assert.Contains("Button missionBtn", Game.Run("click 530 300", "gui"));
		Assert.NotEqual(camera, Game.Find("Main Camera").position);
		Assert.EndsWith("Quit\n", Game.Run("key escape", "click 260 300"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CameraOrbitsTheHovertank()
	{
		Game.Run("frames 2");
		Transform camera = Game.Find("Main Camera"), tank = Game.Find("Hovertank");
		float yaw = camera.eulerAngles.y;
		Game.Run("frames 10");
		Assert.Equal(12.5f, (camera.position - tank.position).magnitude, 3);
		// Left alone, the camera yaws -3 degrees in ten frames. After a 90 pixel touch drag it
		// yaws +7 in ten frames.
		Assert.Equal(-3f, Turn(yaw, camera.eulerAngles.y), 3);
		Game.Run("touch began 400 240", "touch moved 490 240");
		yaw = camera.eulerAngles.y;
		Game.Run("frames 10");
		Assert.Equal(7f, Turn(yaw, camera.eulerAngles.y), 3);
		Game.Run("scroll 10");
		// Scrolling 10 in brings the camera to 10, scrolling 10 out takes it to 15, and a pinch
		// that spreads the fingers by 4 pixels brings it to 13.
		Assert.Equal(10f, (camera.position - tank.position).magnitude, 3);
		Game.Run("scroll -10");
		Assert.Equal(15f, (camera.position - tank.position).magnitude, 3);
		Game.Run("touch began 300 240 500 240", "touch moved 298 240 502 240");
		Assert.Equal(13f, (camera.position - tank.position).magnitude, 3);
		Game.Run("touch began 400 240", "touch moved 400 9000");
		// Pitch stops at 80 one way and at -40 (320) the other.
		Assert.Equal(80f, camera.eulerAngles.x, 3);
		Game.Run("touch began 400 240", "touch moved 400 -20000");
		Assert.Equal(320f, camera.eulerAngles.x, 3);
	}

	/// <summary>
	/// Wraps the change into [-180, 180). For example, going from 359 to 2 gives 3.
	/// </summary>
	static float Turn(float from, float to) => ((to - from) % 360 + 540) % 360 - 180;

	[Fact]
	public void AccelerometerIsReadInTheCalibratedFrame()
	{
		iPhoneInput.acceleration = new Vector3(0, -1, 0);
		Game.Restart();
		Game.Run("frames 1");
		iPhoneInput.acceleration = new Vector3(0, 0, -1);
		// The reading taken at restart is (0, -1, 0). After the phone reads (0, 0, -1), passing
		// (0, -1, 0) through getAccelerometer must give (0, 0, -1).
		Vector3 accel = Game.Find("Main Camera").GetComponent<SmoothLookAt>().getAccelerometer(new Vector3(0, -1, 0));
		Assert.Equal(0f, (accel - new Vector3(0, 0, -1)).magnitude, 4);
	}

	[Fact]
	public void AngleIsWrappedOnceThenClamped()
	{
		// Only angles past ±360 are shifted, and only once. 370 becomes 10; -350 stays and clamps
		// to -40; 800 becomes 440 and clamps to 80.
		Assert.Equal(10f, SmoothLookAt.ClampAngle(370, -40, 80));
		Assert.Equal(-40f, SmoothLookAt.ClampAngle(-350, -40, 80));
		Assert.Equal(80f, SmoothLookAt.ClampAngle(800, -40, 80));
	}

	[Fact]
	public void MissionButtonLoadsTheMission()
	{
		Assert.Contains("LoadLevel 1", Game.Run("click 400 230"));
		Assert.True(menu.isPlay);
		Assert.Null(Game.Find("Menu"));
	}
}

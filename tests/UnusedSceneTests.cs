/*
 * Checks the scene of scripts that no level uses. Each test clears PlayerPrefs and loads level 2
 * through the host's load command.
 */
using UnityEngine;
using Xunit;

public class UnusedSceneTests
{
	public UnusedSceneTests()
	{
		Game.Fresh();
		Game.Run("load 2");
	}

	[Fact]
	public void MoveCameraTravelsBetweenTheWaypointsAndStops()
	{
		Transform camera = Game.Find("Main Camera");
		Game.Run("frames 10");
		Assert.Equal(Game.Find("CameraWaypoint1").position, camera.position);
		// Clicking 100 60 starts the camera moving. It is halfway (x = 5) after 250 frames and on
		// CameraWaypoint2 after 400 more.
		Game.Run("click 100 60", "frames 250");
		Assert.Equal(5f, camera.position.x, 3);
		Game.Run("frames 400");
		Assert.Equal(Game.Find("CameraWaypoint2").position, camera.position);
	}

	[Fact]
	public void ShowAdsShowsAnAd()
	{
		// Only the click at 200 200 reaches the ad.
		Assert.EndsWith("StartApp: showAd\nStartApp: loadAd\n", Game.Run("click 200 200"));
		Assert.DoesNotContain("StartApp", Game.Run("click 100 60", "click 600 400"));
	}

	[Fact]
	public void CannonShellExplodesOnTheContainer()
	{
		GameObject container = GameObject.Find("Container");
		Game.Run("frames 150");
		Assert.False(container.activeSelf);
		Assert.Null(GameObject.Find("CannonShell"));
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Game.Run("frames 150");
		Assert.Null(GameObject.Find("Explosion(Clone)"));
	}

	[Fact]
	public void CannonShellSwitchesOffAnythingElseItHits()
	{
		var rock = new GameObject("Rock");
		// The rock at z = 8 lies in the shell's path, before the container at z = 20.
		rock.AddComponent<Collider>().transform.position = new Vector3(0, 1, 8);
		Game.Run("frames 150");
		Assert.False(rock.activeSelf);
		Assert.Null(GameObject.Find("CannonShell"));
		Assert.NotNull(GameObject.Find("Container"));
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
	}
}

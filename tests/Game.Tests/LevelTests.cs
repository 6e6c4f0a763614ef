/*
 * Exercises the numbered levels through typed commands: finishing and unlocking, camera framing
 * and following, pause with its countdown, the persistent timer with ad timing, and the frame-rate
 * label. Complete() reaches the goal by entering and leaving its sensor, then waits 45 frames,
 * which is enough for the next scene to load. Unlock progress is read back from the Levels key in
 * PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Looked up on every access, because loading a scene replaces the camera.
	/// </summary>
	static Transform Camera { get { return GameObject.Find("Main_Camera").transform; } }

	void Complete()
	{
		// The first test shows the next scene loads between 30 and 45 frames after the leave.
		Run("contact sensore_livello_completato", "leave sensore_livello_completato", "frames 45");
	}

	[Fact]
	public void GoalFlagChangesAndLeavingItUnlocksAndLoadsTheNextLevel()
	{
		Run("load Level_2", "frames 60", "key right", "frames 2", "contact sensore_livello_completato");
		Assert.Equal("bandiera_presa", GameObject.Find("Bandiera").GetComponent<SpriteRenderer>().sprite.name);
		Run("leave sensore_livello_completato", "frames 30");
		// Thirty frames after leaving the goal the level is still current. By 45 the next one has
		// loaded, and Levels reads 3, one past the level just finished.
		Assert.Equal("Level_2", Application.loadedLevelName);
		Run("frames 15");
		Assert.Equal("Level_3", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("Levels"));

		// Level_30 has no level after it, so finishing it returns to the Menu, yet Levels still
		// rises to 31.
		Run("load Level_30", "frames 2");
		Complete();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(31, PlayerPrefs.GetInt("Levels"));
	}

	[Fact]
	public void UnlockNeverGoesBackwards()
	{
		// With 9 already unlocked, finishing level 1 loads Level_2 but leaves Levels at 9.
		PlayerPrefs.SetInt("Levels", 9);
		Run("load Level_1", "frames 2");
		Complete();
		Assert.Equal("Level_2", Application.loadedLevelName);
		Assert.Equal(9, PlayerPrefs.GetInt("Levels"));
	}

	[Fact]
	public void CamerasFitTheViewToSixteenByNine()
	{
		// 1024x768 is 4:3, taller than 16:9. The view keeps full width and takes 1024*9/16 = 576
		// of 768 pixels, a height of 0.75, with 0.125 left above and below.
		Run("screen 1024 768", "load Level_2", "frames 1");
		Rect rect = Camera.GetComponent<Camera>().rect;
		Assert.Equal((0f, 0.125f, 1f, 0.75f), (rect.x, rect.y, rect.width, rect.height));
		foreach (string scene in new[] { "Menu", "Level_Selection", "Punteggi_Online" })
		{
			// 1440x720 is 2:1, wider than 16:9. Width 720*16/9 = 1280 of 1440 gives 0.889, and (1
			// - 0.889) / 2 = 0.0556 is left on each side.
			Run("screen 1440 720", "load " + scene, "frames 1");
			rect = Camera.GetComponent<Camera>().rect;
			Assert.Equal(0.889f, rect.width, 3);
			Assert.Equal(0.0556f, rect.x, 3);
			Assert.Equal(1f, rect.height);
		}
	}

	[Fact]
	public void PlayCameraStartsAheadFollowsAfterLandingAndOnWalls()
	{
		Run("load Level_2", "frames 1");
		// Before the first press the camera sits at (7, 5), and once running it keeps seven units
		// ahead of the player.
		Assert.Equal((7f, 5f), (Camera.position.x, Camera.position.y));
		Run("frames 1", "key right", "frames 60");
		Assert.Equal(GameObject.Find("Player").transform.position.x + 7, Camera.position.x, 3);

		// Leaving the ground and touching a wall sets velocita to 1. A ten-unit rise of the player
		// must then pull the camera up by more than four units within ten frames.
		Run("leave terra", "contact parete", "frames 1");
		Assert.Equal(1, Player.velocita);
		float before = Camera.position.y;
		GameObject.Find("Player").transform.position += new Vector3(0, 10, 0);
		Run("frames 10");
		Assert.True(Camera.position.y > before + 4);
	}

	[Fact]
	public void PauseStopsTimeThenCountsDownOrStopReturnsToMenu()
	{
		Run("load Level_2", "frames 2", "key right", "frames 2", "click pausa");
		// Pause sets timeScale to 0, so the 30 frames below, key press included, neither move the
		// player nor leave a buffered jump.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(GameObject.Find("stop").GetComponent<SpriteRenderer>().enabled);
		Assert.Equal("resume", GameObject.Find("pausa").GetComponent<SpriteRenderer>().sprite.name);
		float x = GameObject.Find("Player").transform.position.x;
		Run("key right", "frames 30");
		Assert.Equal(x, GameObject.Find("Player").transform.position.x);
		Assert.Equal(0, Player.tasto_salta);

		// Resume counts 3, 2, 1 on Timer_Pausa while time stays stopped, about 60 frames per step.
		// After roughly 200 frames time runs again and the label is empty.
		Run("click pausa", "frames 10");
		Assert.Equal("3", Text("Timer_Pausa"));
		Assert.Equal(0f, Time.timeScale);
		Run("frames 60");
		Assert.Equal("2", Text("Timer_Pausa"));
		Run("frames 130");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(string.Empty, Text("Timer_Pausa"));

		// Stop on the pause screen returns to Menu and sets timeScale back to 1, so the menu is
		// not left frozen.
		Run("click pausa", "click stop");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void OneTimerSurvivesSavesPlayTimeAndAdsWaitEightySeconds()
	{
		// Timer is taken from the Menu scene so the next asserts can show it is the same instance
		// after the load, with no copy and a single ad load.
		Run("frames 1");
		GameObject timer = GameObject.Find("Timer");
		Run("load Level_2", "frames 2");
		Assert.Same(timer, GameObject.Find("Timer"));
		Assert.Single(Host.Objects(), o => o.name == "Timer");
		Assert.Equal(new[] { "loadAd()" }, Host.AdCalls);

		Run("frames 620");
		// After 620 frames the saved Timer reads exactly 10 seconds.
		Assert.Equal(10f, PlayerPrefs.GetFloat("Timer"));
		Run("key right", "frames 2", "contact spine", "click pausa");
		// A death before eighty seconds of play shows no ad. After 4200 more frames (70 seconds at
		// the rate implied above) the next death shows one, and AdTime falls back to 0.
		Assert.DoesNotContain("showAlwaysAd()", Host.AdCalls);

		Run("frames 4200", "key right", "frames 2", "contact spine", "click pausa");
		Assert.Contains("showAlwaysAd()", Host.AdCalls);
		Assert.Equal(0, timer.GetComponent<Timer_Tempo_Gioco>().AdTime, 1);

		// Quitting saves the total play time, which is now past 80 seconds.
		Host.ApplicationQuit();
		Assert.True(PlayerPrefs.GetFloat("Timer") > 80);
	}

	[Fact]
	public void FrameRateCounterTracksOnlyWhileRunning()
	{
		Run("load Level_2", "frames 3");
		// The FPS label shows three numbers. Before the run starts the first stays at 1000 and the
		// last at 0, and once running all three read 59.
		Assert.Equal("1000   59   0", Text("FPS"));
		Run("key right", "frames 2");
		Assert.Equal("59   59   59", Text("FPS"));
	}
}

/*
 * Checks the main menu scene through button clicks: the three-button pages for play, settings and
 * back, the music and sound toggles saved in PlayerPrefs, the endless start delayed by a fade, and
 * the background runner that flips and rolls on its sensors. Button captions come from each
 * button's TextMesh. Audio is read from the two AudioSources on the persistent Timer object, told
 * apart by whether they loop.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// The looping source plays music and the other plays sound effects; Single throws unless
	/// exactly one source matches.
	/// </summary>
	static AudioSource Source(bool music) { return GameObject.Find("Timer").GetComponents<AudioSource>().Single(s => s.loop == music); }

	[Fact]
	public void MainMenuOpensModesSettingsPageAndQuits()
	{
		// First_Button on the main page opens the play page, whose Third_Button is BACK.
		Run("frames 2", "click First_Button");
		Assert.Equal(new[] { "LEVELS", "ENDLESS", "BACK" }, new[] { Text("First_Button"), Text("Second_Button"), Text("Third_Button") });
		Run("click Third_Button", "click Second_Button");
		Assert.Equal("MUSIC ON", Text("First_Button"));
		Run("click Third_Button", "click Facebook");
		Assert.Equal("PLAY", Text("First_Button"));
		Assert.Contains("https://www.facebook.com/examplegamepage", Host.Urls);
		// Back on the main page, Third_Button quits, so the caption must read PLAY first.
		Run("click Third_Button");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void LevelsLoadAtOnceWhileEndlessFadesFirst()
	{
		// Endless shows the transition sprite and stays in Menu for at least 20 frames, and
		// Resistenza loads within 60 more.
		Run("frames 2", "click First_Button", "click Second_Button", "frames 20");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(GameObject.Find("transition").GetComponent<SpriteRenderer>().enabled);
		Run("frames 60");
		Assert.Equal("Resistenza", Application.loadedLevelName);

		// Levels opens Level_Selection on the click itself, with no frames run.
		Run("load Menu", "frames 2", "click First_Button", "click First_Button");
		Assert.Equal("Level_Selection", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsToggleSaveAndApplyAtOnceWithCredits()
	{
		Run("frames 2", "click Second_Button");
		Assert.True(GameObject.Find("Credits").GetComponent<MeshRenderer>().enabled);
		// While settings and Credits show, the menu runner's sprite is hidden.
		Assert.False(GameObject.Find("Player").GetComponent<SpriteRenderer>().enabled);
		Run("click First_Button", "click Second_Button");
		// GetInt defaults to 1 here, so a 0 proves the toggles wrote the value.
		Assert.Equal((0, 0), (PlayerPrefs.GetInt("Musica", 1), PlayerPrefs.GetInt("Suoni", 1)));
		Assert.False(Source(true).enabled);
		Assert.False(Source(false).enabled);
		// Clearing the sounds first isolates the click made when effects are turned back on: the
		// single pulsante entry shows that the click plays after the source is enabled.
		Host.Sounds.Clear();
		Run("click Second_Button");
		Assert.Equal("SOUNDS ON", Text("Second_Button"));
		Assert.True(Source(false).enabled);
		Assert.False(Source(true).enabled);
		Assert.Equal(new[] { "pulsante" }, Host.Sounds);
		Run("click Third_Button");
		Assert.False(GameObject.Find("Credits").GetComponent<MeshRenderer>().enabled);
		Assert.Equal("PLAY", Text("First_Button"));
	}

	[Fact]
	public void SoundFollowsSavedSettingsAtStartAndTheCamera()
	{
		// Resets the host again so Suoni is saved before any scene starts, which tests how a saved
		// setting is applied at load.
		Host.Reset();
		PlayerPrefs.SetInt("Suoni", 0);
		Host.Load("Level_2");
		Run("frames 2");
		Assert.False(Source(false).enabled);
		Assert.True(Source(true).enabled);
		Run("key right", "frames 2", "key left", "frames 20");
		Assert.Empty(Host.Sounds);

		// With effects off nothing was recorded; turning the source on by hand makes the salto
		// jump sound appear.
		Source(false).enabled = true;
		Run("key right", "frames 2");
		Assert.Equal(new[] { "salto" }, Host.Sounds);
		// The Timer object carrying the audio sits at the camera's position.
		Assert.Equal(GameObject.Find("Main_Camera").transform.position, GameObject.Find("Timer").transform.position);
	}

	[Fact]
	public void BackgroundRunnerFlipsRollsAndObstaclesPassAndHide()
	{
		// Touching sensore_capriola launches the runner upward at 43, and within three frames it
		// shows a flip sprite.
		Run("frames 2", "contact sensore_capriola");
		GameObject runner = GameObject.Find("Player");
		Assert.Equal(43, runner.rigidbody2D.velocity.y);
		Run("frames 3");
		Assert.StartsWith("player_flip", runner.GetComponent<SpriteRenderer>().sprite.name);
		Run("contact terra", "frames 1");
		Assert.StartsWith("player_corsa", runner.GetComponent<SpriteRenderer>().sprite.name);
		// A roll sprite appears one frame after touching sensore_roll, and running resumes within
		// 20 frames.
		Run("contact sensore_roll", "frames 1");
		Assert.StartsWith("player_roll", runner.GetComponent<SpriteRenderer>().sprite.name);
		Run("frames 20");
		Assert.StartsWith("player_corsa", runner.GetComponent<SpriteRenderer>().sprite.name);

		// Opening settings hides the obstacle at once, and it is destroyed within 150 frames.
		Run("click Second_Button");
		Assert.False(GameObject.Find("ostacolo_salto").GetComponent<SpriteRenderer>().enabled);
		Assert.True(GameObject.Find("ostacolo_salto").transform.position.x < 10);
		Run("frames 150");
		Assert.Null(GameObject.Find("ostacolo_salto"));
	}
}

/*
 * Checks the level selection scene. Icons unlock up to the saved Levels count and a locked icon
 * starts nothing. Vertical drags scroll the camera only between y 0 and -8, and an unlocked icon
 * loads its level after a delay.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests : GameTest
{
	[Fact]
	public void UnlockedLevelsOpenLockedOnesDoNotAndDragsScrollWithinBounds()
	{
		PlayerPrefs.SetInt("Levels", 3);
		Run("load Level_Selection", "frames 2");
		Assert.True(GameObject.Find("Level_3").GetComponent<script_Icon_Level>().unlocked);
		Assert.False(GameObject.Find("Level_4").GetComponent<script_Icon_Level>().unlocked);

		// Running 90 frames shows that the locked level never loads, not merely that it loads
		// late.
		Run("click Level_4", "frames 90");
		Assert.Equal("Level_Selection", Application.loadedLevelName);

		// A drag of 300 pixels upward scrolls to the bottom bound (y -8) and starts nothing.
		Run("press 200 200", "move 200 350", "move 200 500", "release", "frames 60");
		Assert.Equal(-8, GameObject.Find("Main_Camera").transform.position.y);
		Assert.Equal("Level_Selection", Application.loadedLevelName);
		Run("press 200 500", "move 200 100", "move 200 -300", "release");
		Assert.Equal(0, GameObject.Find("Main_Camera").transform.position.y);

		// The chosen level loads between 30 and 90 frames after the click, not at once.
		Run("click Level_3", "frames 30");
		Assert.Equal("Level_Selection", Application.loadedLevelName);
		Run("frames 60");
		Assert.Equal("Level_3", Application.loadedLevelName);

		Run("load Level_Selection", "frames 2", "click Esci");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}

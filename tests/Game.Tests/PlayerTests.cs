/*
 * Checks the player's state machine in Level_2 by feeding key presses, screen touches and collider
 * contacts, then reading activeState, velocities, flags and recorded sounds. The constructor loads
 * the level and runs two frames. Each test presses right first, because the first press only
 * starts the run in CorsaState. Later presses jump, a touch at x 200 rolls and one at x 1000
 * jumps, and sensors change how the next jump behaves: gravity flip, big jump, wall catch and wall
 * exit.
 */
using Assets.Player.States;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
	public PlayerTests() { Run("load Level_2", "frames 2"); }

	/// <summary>
	/// Read fresh on every access; negative means moving down in world space.
	/// </summary>
	static float VerticalSpeed { get { return GameObject.Find("Player").rigidbody2D.velocity.y; } }

	[Fact]
	public void FirstPressRunsThenJumpFlipsAndRollReturnToRunning()
	{
		// The first press only starts running, at a horizontal speed of 25.
		Run("key right", "frames 2");
		Assert.IsType<CorsaState>(Player.activeState);
		Assert.Equal(25, GameObject.Find("Player").rigidbody2D.velocity.x);

		Run("key right", "frames 2", "leave terra");
		Assert.IsType<FrontFlipState>(Player.activeState);
		// A spine contact during the flip leaves the player alive.
		Run("contact spine");
		Assert.False(Player.isMorto);
		Run("frames 10", "contact terra", "frames 10");
		Assert.IsType<CorsaState>(Player.activeState);

		// While rolling, the morteGameObj collider is off, and it is back on once the roll ends
		// within 12 frames.
		Run("touch 200 100", "frames 1");
		Assert.IsType<RollState>(Player.activeState);
		Assert.False(GameObject.Find("morteGameObj").GetComponent<BoxCollider2D>().enabled);
		Run("frames 12");
		Assert.IsType<CorsaState>(Player.activeState);
		Assert.True(GameObject.Find("morteGameObj").GetComponent<BoxCollider2D>().enabled);

		Run("touch 1000 100", "frames 1");
		Assert.IsType<FrontFlipState>(Player.activeState);
	}

	[Fact]
	public void PressesAreBufferedOnlyBrieflyAndJumpsNeedTheGround()
	{
		// The press made in the air does nothing while airborne and is kept, so it becomes a flip
		// one frame after landing.
		Run("key right", "frames 2", "leave terra", "key right", "frames 5");
		Assert.IsType<CorsaState>(Player.activeState);
		Run("contact terra", "frames 1");
		Assert.IsType<FrontFlipState>(Player.activeState);

		// A key-left press made 20 frames before landing has expired by then, so the player lands
		// running and tasto_rotola is cleared.
		Run("frames 5", "contact terra", "frames 20", "leave terra", "key left", "frames 20", "contact terra", "frames 2");
		Assert.IsType<CorsaState>(Player.activeState);
		Assert.Equal(0, Player.tasto_rotola);
	}

	[Fact]
	public void TouchesOnTheTopQuarterDoNothing()
	{
		// At y 600 the touches fall in the region that is ignored, so neither the left one nor the
		// right one changes state.
		Run("key right", "frames 2", "touch 1000 600", "touch 200 600", "frames 1");
		Assert.IsType<CorsaState>(Player.activeState);
	}

	[Fact]
	public void GravityJumpFlipsGravityAndLaterJumpsPushAwayFromIt()
	{
		// Pressing after touching the gravity sensor sets gravita to 170, flips the y scale to
		// -1.8, sends the player up faster than 60 and plays cambioGravita.
		Run("key right", "frames 2", "contact sensore_salto_gravitazionale", "key right", "frames 2");
		Assert.Equal(170, GameObject.Find("Player").GetComponent<Gravita>().gravita);
		Assert.Equal(-1.8f, GameObject.Find("Player").transform.localScale.y);
		Assert.True(VerticalSpeed > 60);
		Assert.Contains("cambioGravita", Host.Sounds);

		// Upside down, the ground it lands on is above it.
		Run("leave sensore_salto_gravitazionale", "frames 5");
		// Moving the ground two units above the upside-down player makes that contact count as a
		// landing. The next jump then has a vertical speed below -30, pushing away from the
		// reversed gravity.
		GameObject.Find("terra").transform.position = GameObject.Find("Player").transform.position + new Vector3(0, 2, 0);
		Run("contact terra", "key right", "frames 2");
		Assert.IsType<FrontFlipState>(Player.activeState);
		Assert.True(VerticalSpeed < -30);
	}

	[Fact]
	public void GravitySensorFacingAwayIsIgnored()
	{
		// With verso set to -1, contact with the sensor no longer sets salto_gravitazionale.
		GameObject.Find("sensore_salto_gravitazionale").GetComponent<Script_Uscita_Cat>().verso = -1;
		Run("key right", "frames 2", "contact sensore_salto_gravitazionale");
		Assert.False(Player.salto_gravitazionale);
	}

	[Fact]
	public void WallIsGrabbedSlidesAndKicksOffToTheExit()
	{
		// A jump from sensore_salto_to_cat enters SaltoToCatState. Touching the wall then sets
		// velocita to 1 and a slide speed of -2.
		Run("key right", "frames 2", "contact sensore_salto_to_cat", "key right", "frames 2", "leave terra");
		Assert.IsType<SaltoToCatState>(Player.activeState);
		Run("contact parete", "frames 2");
		Assert.Equal(1, Player.velocita);
		Assert.Equal(-2, VerticalSpeed);

		// A press on the wall kicks off the other way at -25 and mirrors PlayerSprite without
		// killing. Once sensore_uscita_cat has been touched, the kick enters UscitaDaCatState,
		// which turns into running on landing.
		Run("key right", "frames 2", "leave parete");
		Assert.Equal(-25, Player.velocita);
		Assert.False(Player.isMorto);
		Assert.Equal(-1, GameObject.Find("PlayerSprite").transform.localScale.x);

		Run("contact parete", "contact sensore_uscita_cat", "key right", "frames 2", "leave parete");
		Assert.IsType<UscitaDaCatState>(Player.activeState);
		Run("contact terra", "frames 1");
		Assert.IsType<CorsaState>(Player.activeState);
	}

	[Fact]
	public void LeavingAWallWithoutJumpingKills()
	{
		// Same wall contact with no press: leaving the wall kills the player.
		Run("key right", "frames 2", "contact parete", "frames 2", "leave parete");
		Assert.True(Player.isMorto);
	}

	[Fact]
	public void BigJumpSensorRaisesTheJump()
	{
		Run("key right", "frames 2", "contact sensore_grande_salto", "key right", "frames 2");
		// The jump here must go faster than 43.
		Assert.True(VerticalSpeed > 43);
	}

	[Fact]
	public void DirectionFlagReversesTheRun()
	{
		// The flag reverses the horizontal speed to -25, mirrors the sprite and plays bandiera.
		Run("key right", "frames 2", "contact Cambio_Direzione", "frames 2");
		Assert.Equal(-25, GameObject.Find("Player").rigidbody2D.velocity.x);
		Assert.Equal(-1, GameObject.Find("PlayerSprite").transform.localScale.x);
		Assert.Contains("bandiera", Host.Sounds);
	}

	[Fact]
	public void TutorialZoneHalvesSpeedAndShowsTheHintUntilAPress()
	{
		// Level_1's tutorial zone halves timeScale and shows the touch_salta hint. A press
		// restores full time, and the hint hides once the zone is left.
		Run("load Level_1", "frames 2", "key right", "frames 2", "contact touch_here_salto", "frames 2");
		Assert.Equal(0.5f, Time.timeScale);
		SpriteRenderer hint = GameObject.Find("Touch_Here").GetComponent<SpriteRenderer>();
		Assert.True(hint.enabled);
		Assert.Equal("touch_salta", hint.sprite.name);
		Run("key right", "frames 2");
		Assert.Equal(1f, Time.timeScale);
		Run("leave touch_here_salto", "frames 1");
		Assert.False(hint.enabled);
	}

	[Fact]
	public void ObstacleShattersThePlayerAndTheLevelRestarts()
	{
		// Death hides the player sprite and shows the testa piece, moving forward at 25 with its
		// own gravita of -100.
		Run("key right", "frames 10", "contact spine");
		Assert.True(Player.isMorto);
		Assert.False(GameObject.Find("PlayerSprite").GetComponent<SpriteRenderer>().enabled);
		GameObject testa = GameObject.Find("testa");
		Assert.True(testa.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(25, testa.rigidbody2D.velocity.x);
		Assert.Equal(-100, testa.GetComponent<Gravita>().gravita);
		Assert.Contains("morte", Host.Sounds);

		// The player stays dead through 110 frames, and by 160 the same level has restarted with
		// the player alive.
		Run("frames 110");
		Assert.True(Player.isMorto);
		Run("frames 50");
		Assert.False(Player.isMorto);
		Assert.Equal("Level_2", Application.loadedLevelName);

		// A spine contact on morteGameObj also kills, and the pause click then leaves the player
		// no longer dead.
		Run("contact spine morteGameObj", "frames 1");
		Assert.True(Player.isMorto);
		Run("click pausa");
		Assert.False(Player.isMorto);
	}

	[Fact]
	public void DeathSensorsFollowTheCameraAndKillOnExit()
	{
		Run("key right", "frames 60");
		float cameraY = GameObject.Find("Main_Camera").transform.position.y;
		// After 60 frames of running, every sensore_morte sits 13 units above or below the camera,
		// and leaving one kills.
		foreach (GameObject o in Host.Objects())
			if (o.name == "sensore_morte") Assert.Equal(13, System.Math.Abs(o.transform.position.y - cameraY), 3);
		Run("leave sensore_morte");
		Assert.True(Player.isMorto);
	}
}

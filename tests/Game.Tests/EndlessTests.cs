/*
 * Drives the endless scene Resistenza with typed commands and checks its generated ground,
 * scoring, removal of passed walls, the obstacle mix by score, moving blocks and what is saved
 * when a run ends. The base constructor gives each test fresh PlayerPrefs and a seeded random
 * generator. This constructor then loads the scene and runs two frames. Most tests press right
 * first, so the run has started before anything is asserted. Objects are found by name prefix, so
 * instantiated copies, which Unity names with a suffix, still match.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EndlessTests : GameTest
{
	public EndlessTests() { Run("load Resistenza", "frames 2"); }

	/// <summary>
	/// The list is a snapshot taken at call time, so call it again after more frames have run.
	/// </summary>
	static List<GameObject> Named(string prefix) { return Host.Objects().Where(o => o.name.StartsWith(prefix)).ToList(); }
	/// <summary>
	/// Looked up on every access, so it always reads the Score of the scene that is loaded now.
	/// </summary>
	static Score Score { get { return GameObject.Find("Score").GetComponent<Score>(); } }

	[Fact]
	public void GroundStreamsAheadAndIsRemovedBehind()
	{
		// Unity's overloaded == makes this reference equal null once the object is destroyed, and
		// the loop below relies on that.
		GameObject first = GameObject.Find("terra");
		Assert.NotEmpty(Named("blocco_basso_fermo").Concat(Named("doppie_spine_easy")));
		Run("key right");
		// Runs at most 40 batches of 30 frames (1200 frames) and stops early once the first block
		// has been removed behind the player.
		for (int i = 0; i < 40 && first != null; i++) Run("frames 30");
		Assert.True(first == null);
		Assert.NotEmpty(Named("terra"));
		// After the long run, at least four angolo pieces must exist, which shows that generation
		// kept adding ground ahead.
		Assert.True(Named("angolo").Count >= 4);
	}

	[Fact]
	public void PassingObstaclesScoresAndTheLabelFollows()
	{
		// A contact followed by a leave on the sensor counts as one pass, and the extra frame lets
		// the label catch up with the score.
		Run("key right", "frames 2", "contact sensore_ostacolo_superato", "leave sensore_ostacolo_superato", "frames 1");
		Assert.Equal(1, Score.score);
		Assert.Equal("1", Text("Score"));
		// With the root's y scale flipped to -1, the next pass adds 2, so the label goes from 1 to
		// 3.
		GameObject.Find("sensore_ostacolo_superato").transform.root.localScale = new Vector3(1, -1, 1);
		Run("contact sensore_ostacolo_superato", "leave sensore_ostacolo_superato", "frames 1");
		Assert.Equal("3", Text("Score"));
	}

	/// <summary>Lays one more ground block where the first one is, filled at the given score.</summary>
	void FillBlockAt(float score)
	{
		// The score is set before instantiating, so the new block is filled for that score; the
		// 200 frames give it time to fill.
		Score.score = score;
		Object.Instantiate(GameObject.Find("terra").GetComponent<blocco_singolo_script>().blocco_singolo);
		Run("frames 200");
	}

	[Fact]
	public void WallPiecesAreRemovedOncePassed()
	{
		Run("key right", "frames 2");
		// Takes the cat_to_cat prefab that the ground block references and places a copy five
		// units ahead of the player.
		GameObject piece = (GameObject)Object.Instantiate(GameObject.Find("terra").GetComponent<blocco_singolo_script>().cat_to_cat);
		piece.transform.position = GameObject.Find("Player").transform.position + new Vector3(5, 0, 0);
		Run("frames 1", "contact parete", "frames 1");
		Camera camera = GameObject.Find("Main_Camera").camera;
		// This is the visible width of an orthographic camera: twice the half-height times the
		// aspect, so size 5 at 16/9 gives about 17.8.
		float width = 2f * camera.orthographicSize * camera.aspect;
		// One full view width plus one unit beyond the camera on the right, the piece must survive
		// a frame.
		piece.transform.position = new Vector3(camera.transform.position.x + width + 1, piece.transform.position.y, 0);
		Run("frames 1");
		Assert.True(piece != null);
		// The same distance behind the camera on the left gets it removed within one frame.
		piece.transform.position = new Vector3(camera.transform.position.x - width - 1, piece.transform.position.y, 0);
		Run("frames 1");
		Assert.True(piece == null);
	}

	static List<GameObject> Moving() { return Named("blocco_basso_mov").Concat(Named("blocco_alto_mov")).ToList(); }

	[Fact]
	public void ObstacleMixFollowsTheScoreBand()
	{
		// With the score still at zero, none of the first blocks holds a moving block.
		Run("frames 200", "key right", "frames 2");
		Assert.Empty(Moving());
		FillBlockAt(40);
		Assert.NotEmpty(Moving());
	}

	[Fact]
	public void MovingBlocksStartNearThePlayerAndLockAtTheirStop()
	{
		Run("key right", "frames 2");
		FillBlockAt(200);
		GameObject block = Named("blocco_basso_mov").First();
		float y = block.transform.position.y;
		block.transform.position = new Vector3(GameObject.Find("Player").transform.position.x + 5, y, block.transform.position.z);
		Run("frames 1", "contact sensore_mov", "frames 60");
		// Touching sensore_mov raises the block 2.9 units within 60 frames, and then it is
		// kinematic, so physics no longer moves it.
		Assert.Equal(y + 2.9f, block.transform.position.y, 3);
		Assert.True(block.rigidbody2D.isKinematic);
		Assert.Contains("stone2", Host.Sounds);
	}

	[Fact]
	public void DeathSavesTheScoreKeepsTheBestUnlessBeatenAndOpensTheScores()
	{
		// A stored best of 10 makes the first run's 5 a score that does not beat it and the second
		// run's 12 one that does.
		PlayerPrefs.SetInt("BestScore", 10);
		Run("key right", "frames 2");
		Score.score = 5;
		// Leaving the death sensor ends the run; the 200 frames cover the delay before the scores
		// scene loads.
		Run("frames 2", "leave sensore_morte", "frames 200");
		Assert.Equal("Punteggi_Online", Application.loadedLevelName);
		Assert.Equal((5, 10), (PlayerPrefs.GetInt("punteggio_ultima_partita_resistenza"), PlayerPrefs.GetInt("BestScore")));

		Run("click Play", "frames 2", "key right", "frames 2");
		Score.score = 12;
		// No frames run after the pause click, so once the player is dead that click opens the
		// scores scene at once.
		Run("frames 2", "leave sensore_morte", "click pausa");
		Assert.Equal("Punteggi_Online", Application.loadedLevelName);
		Assert.Equal(12, PlayerPrefs.GetInt("BestScore"));
	}
}

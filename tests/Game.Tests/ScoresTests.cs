/*
 * xUnit tests that drive the online scores scene through the GameTest helpers, issuing scripted
 * input with Run, reading label text with Text and polling with WaitFor. The constructor seeds the
 * last score and the best score in PlayerPrefs, then loads the scene between single-frame waits,
 * so each test starts on a fresh board with known numbers. The tests cover the score labels, tab
 * switching, drag scrolling, stale answers, error messages, and the Facebook login and best-score
 * sync.
 */
using Facebook;
using UnityEngine;
using Xunit;

public class ScoresTests : GameTest
{
	public ScoresTests()
	{
		// These seeded values are what the labels must show: 4 becomes "SCORE: 4" and 50 becomes
		// "BEST: 50".
		PlayerPrefs.SetInt("punteggio_ultima_partita_resistenza", 4);
		PlayerPrefs.SetInt("BestScore", 50);
		Run("frames 1", "load Punteggi_Online", "frames 1");
	}

	/// <summary>
	/// Position stays empty until a board answer has been displayed, so a non-empty Position marks
	/// that the board has loaded.
	/// </summary>
	void WaitForBoard() { WaitFor(() => Text("Position").Length > 0); }

	[Fact]
	public void ScoresScreenShowsLabelsBoardsAndPlayAgain()
	{
		Assert.Equal("SCORE: 4", Text("ScoreLabel"));
		Assert.Equal("BEST: 50", Text("BestScoreLabel"));
		WaitForBoard();
		Assert.Equal("YOUR BEST POSITION", Text("YourPosition"));
		// The entry "3f9a1c" is absent from the default tab and appears only under AllTime, which
		// tells the two boards apart.
		Assert.DoesNotContain("3f9a1c", Text("Name"));
		Assert.False(GameObject.Find("Rank").GetComponent<MeshRenderer>().enabled);

		Run("click AllTime");
		WaitForBoard();
		Assert.Contains("Player 3f9a1c", Text("Name"));
		Assert.Contains("57", Text("Punteggi"));

		Run("click Play");
		Assert.Equal("Resistenza", Application.loadedLevelName);
	}

	[Fact]
	public void LongBoardScrolls()
	{
		// Twenty extra entries make the board taller than the view, so there is room to scroll.
		for (int i = 0; i < 20; i++) Server.Add("device" + i, i);
		Run("click AllTime");
		WaitForBoard();
		Transform rank = GameObject.Find("Rank").transform;
		float y = rank.position.y;
		Run("press 640 300", "move 640 250", "move 640 200", "release");
		// A 100-pixel drag must move the label by more than 2 units, and Name must move with Rank.
		Assert.True(rank.position.y < y - 2);
		Assert.Equal(rank.position.y, GameObject.Find("Name").transform.position.y);

		// Dragged and gliding past the end, the label stops there and the offset agrees with it.
		Camera_Punteggi scores = GameObject.Find("Main_Camera").GetComponent<Camera_Punteggi>();
		// Six long drags, each followed by 5 frames of glide, are enough to reach the end of the
		// board.
		for (int i = 0; i < 6; i++) Run("press 640 700", "move 640 400", "move 640 100", "release", "frames 5");
		Assert.Equal(rank.renderer.bounds.size.y - 12.71f, scores.range, 3);
		Assert.Equal(y - scores.range, rank.position.y, 3);
	}

	[Fact]
	public void OnlyTheNewestRequestIsShownAndFailuresSaySo()
	{
		WaitForBoard();
		// The all-time request goes out first and its answer comes back last.
		RankLabel label = GameObject.Find("Rank").GetComponent<RankLabel>();
		// A single step starts an all-time request, which is resumed only after the Today board is
		// shown.
		System.Collections.IEnumerator older = label.GetScores(label.diffTime.Days, 0);
		older.MoveNext();
		Run("click Today");
		WaitForBoard();
		WaitFor(() => ((WWW)older.Current).isDone);
		older.MoveNext();
		Assert.DoesNotContain("3f9a1c", Text("Name"));

		Run("network off", "click AllTime");
		WaitFor(() => Text("Position") == "Error!");
		Assert.Equal("Error! Check your internet\nconnection.", Text("Rank"));
		Assert.True(GameObject.Find("Rank").GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void FacebookTabKeepsTheBetterBestAndShowsFriends()
	{
		WaitForBoard();
		Run("click Facebook", "frames 10");
		Assert.Equal("1. You\n2. Anna\n3. Marco\n4. Giulia", Text("Name"));
		Assert.Equal("50\n42\n17\n8", Text("Punteggi"));
		Assert.Equal("1", Text("Position"));
		Assert.Equal(1, PlayerPrefs.GetInt("LoggedFacebook"));

		// A board answer still on its way when the tab is tapped is not shown under it.
		RankLabel label = GameObject.Find("Rank").GetComponent<RankLabel>();
		System.Collections.IEnumerator older = label.GetScores(label.diffTime.Days, 0);
		older.MoveNext();
		Run("click Facebook", "frames 10");
		WaitFor(() => ((WWW)older.Current).isDone);
		older.MoveNext();
		Assert.Equal("1. You\n2. Anna\n3. Marco\n4. Giulia", Text("Name"));

		// A higher best stored on Facebook (100) replaces the local best of 50.
		FB.Me.Score = 100;
		Run("click Facebook", "frames 10");
		Assert.Equal(100, PlayerPrefs.GetInt("BestScore"));
		Assert.Equal("BEST: 100", Text("BestScoreLabel"));

		// Once logged in, every start syncs: a better local best is published.
		PlayerPrefs.SetInt("BestScore", 120);
		Run("load Punteggi_Online", "frames 10");
		Assert.Equal(120, FB.Me.Score);
	}

	[Fact]
	public void CancelledOrOfflineLoginSaysSo()
	{
		WaitForBoard();
		Run("facebook cancel", "click Facebook", "frames 5");
		Assert.Equal("Login cancelled!", Text("Rank"));
		Assert.Equal("Error!", Text("Position"));
		Assert.Equal(0, PlayerPrefs.GetInt("LoggedFacebook"));

		Run("network off", "click Facebook", "frames 5");
		Assert.Equal("Error! Check your internet\nconnection.", Text("Rank"));

		// Logged in, a failed score request still ends in the error message.
		Run("network on", "click Facebook", "frames 10", "network off", "click Facebook", "frames 10");
		Assert.Equal("Error! Check your internet\nconnection.", Text("Rank"));
		Assert.Equal("Error!", Text("Position"));
	}
}

using System.IO;
using Facebook;
using ScoreServerStandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test as the program starts the game: a clean engine and PlayerPrefs, the scenes
/// registered, the Facebook friends given, and the Menu loaded. Commands are the typed ones.
/// </summary>
public abstract class GameTest
{
	protected static readonly ScoreServer Server = new ScoreServer();
	protected readonly StringWriter Output = new StringWriter();

	protected GameTest()
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		FB.Reset();
		Server.Offline = false;
		UnityEngine.Random.seed = 7;
		Program.Start(Server);
	}

	protected void Run(params string[] lines)
	{
		foreach (string line in lines) Commands.Run(line, Server, Output);
	}

	/// <summary>Runs frames until the condition holds, giving the network time to answer.</summary>
	protected void WaitFor(System.Func<bool> condition)
	{
		for (int i = 0; i < 500 && !condition(); i++)
		{
			Run("frames 1");
			System.Threading.Thread.Sleep(10);
		}
		Assert.True(condition());
	}

	protected static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
	protected static StateManager Player { get { return GameObject.Find("Player").GetComponent<StateManager>(); } }
}

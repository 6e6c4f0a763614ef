using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Facebook;
using ScoreServerStandIn;
using UnityEngine;

/// <summary>
/// The start of the game: does the engine's part. It registers the scenes, starts the score
/// server stand-in, gives the Facebook stand-in a few friends, loads the Menu and then plays the
/// commands read from standard input, one a line, until the input ends or the game quits.
/// </summary>
public static class Program
{
	public static int Main()
	{
		using (ScoreServer server = new ScoreServer())
		{
			Start(server);
			Console.WriteLine("Menu loaded. Commands: click, press, move, release, key, touch, frames, contact, leave, screen, load, network, facebook, show, pack.");
			string line;
			while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
			{
				try { Commands.Run(line, server, Console.Out); }
				catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("? " + line); }
			}
			Host.ApplicationQuit();
			Console.WriteLine(Host.QuitRequested ? "The game quit." : "End of input.");
		}
		return 0;
	}

	/// <summary>Joins the game together as the engine would and loads the first scene.</summary>
	public static void Start(ScoreServer server)
	{
		Scenes.Register(server.Url);
		FB.Me = FB.AddUser("You");
		FB.AddUser("Anna", 42);
		FB.AddUser("Marco", 17);
		FB.AddUser("Giulia", 8);
		server.Add("3f9a1c", 57);
		server.Add("b07d22", 31);
		Host.Load("Menu");
	}
}

/// <summary>The typed commands; README lists them.</summary>
public static class Commands
{
	static GameObject landed;

	/// <summary>
	/// Runs one frame of 1/60 s. The engine's collision detection is not rebuilt, but the one
	/// contact that every scene starts with is given here: once its scene has started, a new
	/// player stands on the ground nearest to it.
	/// </summary>
	public static void Frame()
	{
		Host.Frame();
		GameObject player = GameObject.Find("Player");
		if (player != null && player != landed && Time.timeSinceLevelLoad > 0)
		{
			landed = player;
			GameObject ground = Nearest("terra", player);
			if (ground != null) Host.Contact(player, ground, true);
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Run(string line, ScoreServer server, TextWriter output)
	{
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "click":
				GameObject target = GameObject.Find(w[1]);
				if (target == null) { output.WriteLine("no object " + w[1]); return; }
				Vector3 point = Camera.main.WorldToScreenPoint(Center(target));
				Host.Press(point.x, point.y);
				Frame();
				Host.Release();
				Frame();
				break;
			case "press": Host.Press(F(w[1]), F(w[2])); Frame(); break;
			case "move": Host.Move(F(w[1]), F(w[2])); Frame(); break;
			case "release": Host.Release(); Frame(); break;
			case "key": Host.Key(w[1] == "left" ? KeyCode.LeftArrow : KeyCode.RightArrow); Frame(); break;
			case "touch": Host.Touch(F(w[1]), F(w[2])); Frame(); break;
			case "frames": for (int i = int.Parse(w[1]); i > 0 && !Host.QuitRequested; i--) Frame(); break;
			case "contact":
			case "leave":
				GameObject from = GameObject.Find(w.Length > 2 ? w[2] : "Player");
				GameObject other = from == null ? null : Nearest(w[1], from);
				if (other == null || !Host.Contact(from, other, w[0] == "contact")) output.WriteLine("no contact");
				break;
			case "screen": Host.SetScreen(int.Parse(w[1]), int.Parse(w[2])); break;
			case "load": Host.Load(w[1]); break;
			case "network": FB.Offline = server.Offline = w[1] == "off"; break;
			case "facebook": FB.CancelNextLogin = w[1] == "cancel"; break;
			case "show": Show(output); break;
			case "pack": Pack(w, output); break;
			default: output.WriteLine("? " + line); break;
		}
	}

	/// <summary>Where a click aims: the centre of the object's box, or its position.</summary>
	static Vector3 Center(GameObject go)
	{
		Collider box = go.GetComponent<Collider>();
		return box == null ? go.transform.position : box.bounds.center;
	}

	/// <summary>The object of that name whose collider lies nearest to the given one.</summary>
	static GameObject Nearest(string name, GameObject from)
	{
		Vector3 p = from.transform.position;
		return Host.Objects().Where(o => o.name == name && o != from).OrderBy(o =>
		{
			Collider2D c = o.GetComponent<Collider2D>();
			Bounds b = c == null ? new Bounds(o.transform.position, Vector3.zero) : c.bounds;
			float dx = Math.Max(0, Math.Abs(p.x - b.center.x) - b.extents.x), dy = Math.Max(0, Math.Abs(p.y - b.center.y) - b.extents.y);
			return dx * dx + dy * dy;
		}).FirstOrDefault();
	}

	/// <summary>Prints what the screen would show, and what was heard, opened and called since the last show.</summary>
	public static void Show(TextWriter output)
	{
		output.WriteLine("level: " + Application.loadedLevelName + "  time scale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		var live = Host.Objects().ToList();
		var texts = live.Select(o => (o, t: o.GetComponent<TextMesh>(), r: o.GetComponent<MeshRenderer>()))
			.Where(x => x.t != null && (x.r == null || x.r.enabled) && x.t.text.Length > 0)
			.Select(x => x.o.name + "=\"" + x.t.text.Replace("\n", "|") + "\"" + (x.t.color == Color.red ? "(red)" : ""));
		output.WriteLine("texts: " + string.Join("  ", texts));
		var sprites = live.SelectMany(o => o.GetComponents<SpriteRenderer>().Where(r => r.enabled).Select(r =>
			o.name + (r.sprite == null ? "" : "[" + r.sprite.name + "]") + (r.color.a < 1 ? "(a=" + r.color.a.ToString("0.##", CultureInfo.InvariantCulture) + ")" : "")))
			.GroupBy(s => s).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key);
		output.WriteLine("sprites: " + string.Join("  ", sprites));
		GameObject player = GameObject.Find("Player");
		StateManager state = player == null ? null : player.GetComponent<StateManager>();
		if (state != null)
			output.WriteLine("player: " + (state.isMorto ? "dead" : state.activeState == null ? "-" : state.activeState.GetType().Name)
				+ "  speed " + state.velocita.ToString(CultureInfo.InvariantCulture) + "  at " + player.transform.position + "  velocity " + player.rigidbody2D.velocity);
		Drain("sounds", Host.Sounds, output);
		Drain("opened", Host.Urls, output);
		Drain("ads", Host.AdCalls, output);
		Drain("errors", Host.Errors, output);
		output.WriteLine("prefs: " + string.Join("  ", Host.Prefs.Select(p => p.Key + "=" + Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
	}

	static void Drain(string label, List<string> log, TextWriter output)
	{
		if (log.Count > 0) output.WriteLine(label + ": " + string.Join(", ", log));
		log.Clear();
	}

	/// <summary>The packing library's short example: pack W H w1xh1 w2xh2 …</summary>
	static void Pack(string[] w, TextWriter output)
	{
		SP_Guillotine bin = new SP_Guillotine(int.Parse(w[1]), int.Parse(w[2]));
		List<SP_Rect> rects = w.Skip(3).Select(r => r.Split('x')).Select(s => new SP_Rect(int.Parse(s[0]), int.Parse(s[1]))).ToList();
		bool packed = bin.Pack(rects);
		output.WriteLine(packed ? "packed into " + bin.Width + "x" + bin.Height + ":" : "does not fit in " + bin.Width + "x" + bin.Height);
		if (packed)
			foreach (SP_Rect r in rects) output.WriteLine("  " + r.Width + "x" + r.Height + " at " + r.X + "," + r.Y);
	}
}

// Stand-in for the Facebook SDK (namespaces Facebook and Facebook.MiniJSON). The sign-in service
// is not rebuilt: a small graph of users is kept in memory, one of them "me", and FB.API answers
// the queries the game makes from it, in the Graph API's JSON shape. Like the SDK, it answers in a
// later frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isGameShown);
	public delegate void FacebookDelegate(FBResult result);

	public enum HttpMethod { GET, POST, DELETE }

	public class FBResult
	{
		public FBResult(string text, string error = null) { Text = text; Error = error; }
		public string Text { get; private set; }
		public string Error { get; private set; }
	}

	public static class FB
	{
		/// <summary>A user of the graph; Score is null until one is posted.</summary>
		public class User
		{
			public string Id, Name;
			public int? Score;
		}

		public static readonly List<User> Users = new List<User>();
		public static User Me;
		/// <summary>Set by the host or a test: the next login is cancelled by the user.</summary>
		public static bool CancelNextLogin;
		/// <summary>Set by the host or a test: every call answers that there is no connection.</summary>
		public static bool Offline;
		public static bool IsLoggedIn { get; private set; }
		private const string NoConnection = "Network unreachable";

		public static User AddUser(string name, int? score = null)
		{
			User user = new User { Id = (Users.Count + 1).ToString(), Name = name, Score = score };
			Users.Add(user);
			return user;
		}

		public static void Reset()
		{
			Users.Clear();
			Me = null;
			CancelNextLogin = Offline = IsLoggedIn = false;
		}

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
		{
			Host.Later(() => onInitComplete());
		}

		public static void Login(string scope, FacebookDelegate callback)
		{
			Host.Later(() =>
			{
				if (Offline) { callback(new FBResult(null, NoConnection)); return; }
				if (CancelNextLogin) { CancelNextLogin = false; callback(new FBResult("{\"is_logged_in\":false}")); return; }
				IsLoggedIn = Me != null;
				callback(new FBResult("{\"is_logged_in\":" + (IsLoggedIn ? "true" : "false") + "}"));
			});
		}

		public static void PublishInstall(FacebookDelegate callback)
		{
			Host.Later(() => callback(Offline ? new FBResult(null, NoConnection) : new FBResult("true")));
		}

		public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
		{
			Host.Later(() => Answer(query, method, callback, formData));
		}

		private static void Answer(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData)
		{
			if (Offline) { callback(new FBResult(null, NoConnection)); return; }
			if (!IsLoggedIn) { callback(new FBResult(null, "An active access token must be used to query information about the current user.")); return; }
			string path = query.TrimStart('/');
			object answer;
			if (method == HttpMethod.POST && path == "me/scores")
			{
				Me.Score = int.Parse(formData["score"]);
				answer = true;
			}
			else if (path == "me/score")
				answer = new { data = Me.Score.HasValue ? new[] { Entry(Me) } : new object[0] };
			else if (path == "me?fields=name")
				answer = new { name = Me.Name, id = Me.Id };
			else if (path.EndsWith("/scores?fields=score,user"))
				answer = new { data = Users.Where(u => u.Score.HasValue).OrderByDescending(u => u.Score).Select(Entry).ToArray() };
			else
			{
				callback(new FBResult(null, "Unknown path components: /" + path));
				return;
			}
			callback(new FBResult(JsonSerializer.Serialize(answer)));
		}

		private static object Entry(User u)
		{
			return new { score = u.Score, user = new { name = u.Name, id = u.Id } };
		}
	}
}

namespace Facebook.MiniJSON
{
	/// <summary>Hands on to System.Text.Json: objects become dictionaries, arrays lists, whole numbers long.</summary>
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if (string.IsNullOrEmpty(json)) return null;
			try
			{
				using (JsonDocument document = JsonDocument.Parse(json)) return Convert(document.RootElement);
			}
			catch (JsonException) { return null; }
		}

		private static object Convert(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
				case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}

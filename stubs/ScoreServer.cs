// Stand-in for the game's online leaderboard server, which is not rebuilt: an HttpListener on
// 127.0.0.1 at a free port that keeps the best score each device sent, per day and for all time.
// A request ?score=S&id=DEVICE&day=D&type=T (type 1: that day's board, 0: all time) records the
// score and answers with the caller's position on the first line, then one line per entry:
// "position;name;score", highest first.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ScoreServerStandIn
{
	public sealed class ScoreServer : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly Dictionary<string, int> allTime = new Dictionary<string, int>();
		private readonly Dictionary<(int, string), int> daily = new Dictionary<(int, string), int>();
		/// <summary>While set, the server does not listen: every connection is refused.</summary>
		public bool Offline
		{
			get { return !listener.IsListening; }
			set
			{
				if (value == Offline) return;
				if (value) listener.Stop();
				else { listener.Start(); listener.BeginGetContext(Serve, null); }
			}
		}
		public string Url { get; private set; }

		public ScoreServer()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Url = "http://127.0.0.1:" + port + "/";
			listener.Prefixes.Add(Url);
			listener.Start();
			listener.BeginGetContext(Serve, null);
		}

		private void Serve(IAsyncResult result)
		{
			HttpListenerContext context;
			try { context = listener.EndGetContext(result); listener.BeginGetContext(Serve, null); }
			catch (Exception) { return; }
			var q = context.Request.QueryString;
			string answer;
			if (!int.TryParse(q["score"], out int score) || !int.TryParse(q["day"], out int day) || !int.TryParse(q["type"], out int type) || string.IsNullOrEmpty(q["id"]))
			{
				context.Response.StatusCode = 400;
				answer = "bad request";
			}
			else
			{
				lock (allTime) answer = Board(q["id"], score, day, type);
			}
			byte[] body = Encoding.UTF8.GetBytes(answer);
			context.Response.KeepAlive = false;
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}

		private string Board(string id, int score, int day, int type)
		{
			allTime[id] = Math.Max(score, allTime.TryGetValue(id, out int best) ? best : 0);
			daily[(day, id)] = Math.Max(score, daily.TryGetValue((day, id), out int today) ? today : 0);
			var board = (type == 1 ? daily.Where(e => e.Key.Item1 == day).Select(e => (id: e.Key.Item2, score: e.Value))
				: allTime.Select(e => (id: e.Key, score: e.Value))).OrderByDescending(e => e.score).ThenBy(e => e.id).ToList();
			StringBuilder text = new StringBuilder((board.FindIndex(e => e.id == id) + 1).ToString());
			for (int i = 0; i < board.Count; i++)
				text.Append('\n').Append(i + 1).Append(';').Append("Player ").Append(board[i].id.Substring(0, Math.Min(6, board[i].id.Length))).Append(';').Append(board[i].score);
			return text.ToString();
		}

		/// <summary>Records another device's best of all time, to fill that board.</summary>
		public void Add(string id, int score)
		{
			lock (allTime) allTime[id] = score;
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}

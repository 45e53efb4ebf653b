// Stand-in for the game's leaderboard server (the Server.php that CrazyData.URL names), on a
// loopback port: type=4 posts a player's userID, high, avg and try; type=7 answers that player's
// ranks among the posted ones as "high|average|most plays", 1 the best.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class GameServer
{
	Dictionary<string, float[]> players = new Dictionary<string, float[]>();
	HttpListener listener = new HttpListener();

	/// <summary>
	/// Starts on a free loopback port; returns the address to append a query to.
	/// </summary>
	public string Start()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string root = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add(root);
		listener.Start();
		Thread serve = new Thread(Serve);
		serve.IsBackground = true;
		serve.Start();
		return root + "Server.php?";
	}

	void Serve()
	{
		while (true) {
			HttpListenerContext context = listener.GetContext();
			byte[] body = Encoding.UTF8.GetBytes(Answer(context.Request.QueryString));
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	string Answer(System.Collections.Specialized.NameValueCollection query)
	{
		lock (players) {
			string user = query["userID"] ?? string.Empty;
			if (query["type"] == "4") {
				players[user] = new float[] { Number(query["high"]), Number(query["avg"]), Number(query["try"]) };
				return "OK";
			}
			if (query["type"] != "7") return "unknown type";
			float[] mine;
			if (!players.TryGetValue(user, out mine)) mine = new float[3];
			int[] ranks = { 1, 1, 1 };
			foreach (float[] other in players.Values)
				for (int i = 0; i < 3; i++)
					if (other[i] > mine[i]) ranks[i]++;
			return ranks[0] + "|" + ranks[1] + "|" + ranks[2];
		}
	}

	static float Number(string text)
	{
		float value;
		float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		return value;
	}
}

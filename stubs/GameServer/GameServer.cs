// Stand-in for the game's server, not that server: serves on 127.0.0.1 what HttpRequest asks,
// the question list from a file and the users, kept in memory while it runs.
// Usage: GameServer [port, default 8090] [--questions FILE]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public class GameServer
{
	private class User
	{
		public int uid;
		public string name, avatar, email;
		public int coin;
	}

	private readonly List<User> users = new List<User>();
	private readonly HttpListener listener = new HttpListener();
	private readonly string questionFile;

	public GameServer(int port, string questionFile)
	{
		this.questionFile = questionFile;
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
	}

	public static void Main(string[] args)
	{
		int at = Array.IndexOf(args, "--questions");
		string file = at >= 0 ? args[at + 1] : Path.Combine(AppContext.BaseDirectory, "question_list.json");
		int port = args.Length > 0 && at != 0 ? int.Parse(args[0]) : 8090;
		new GameServer(port, file).Start();
		Console.WriteLine("Game server stand-in on http://127.0.0.1:" + port + "/ (questions: " + file + ")");
		Thread.Sleep(Timeout.Infinite);
	}

	public void Start()
	{
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		listener.Close();
	}

	private void Serve()
	{
		while (listener.IsListening) {
			HttpListenerContext context;
			try {
				context = listener.GetContext();
			} catch (Exception) {
				return;
			}
			int status = 200;
			string body;
			if (context.Request.HttpMethod == "GET" && context.Request.Url.AbsolutePath == "/questions") {
				body = File.ReadAllText(questionFile);
			} else if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/users") {
				NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
				List<User> answer = Users(form);
				status = answer == null ? 400 : 200;
				body = JsonSerializer.Serialize(new { users = (answer ?? new List<User>()).Select(Json) });
			} else {
				status = 404;
				body = "{}";
			}
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	// The users an action answers with, or null for an unknown action or uid.
	private List<User> Users(NameValueCollection form)
	{
		int uid;
		User user = int.TryParse(form["uid"], out uid) ? users.FirstOrDefault(u => u.uid == uid) : null;
		switch (form["action"]) {
		case "login":
			user = users.FirstOrDefault(u => u.email == form["email"]);
			if (user == null) {
				user = new User { uid = users.Count + 1, email = form["email"] };
				users.Add(user);
			}
			user.name = form["name"];
			user.avatar = form["avatar"];
			return new List<User> { user };
		case "update":
			if (user == null) {
				return null;
			}
			user.coin += int.Parse(form["coin"]);
			return new List<User> { user };
		case "top":
			return Ranked().Take(int.Parse(form["lmt"])).ToList();
		case "get":
			return user == null ? null : new List<User> { user };
		default:
			return null;
		}
	}

	private IEnumerable<User> Ranked()
	{
		return users.OrderByDescending(u => u.coin);
	}

	private object Json(User user)
	{
		return new { uid = user.uid, name = user.name, avatar = user.avatar, coin = user.coin, rank = Ranked().ToList().IndexOf(user) + 1, email = user.email };
	}
}

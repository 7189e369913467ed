using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh player (its own saved data) with its own game's server stand-in, and
/// begins at the Login scene of example/, as the program does.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	protected readonly GameServer server;

	protected GameTest(bool serverUp = true, string questions = "question_list.json")
	{
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		if (serverUp) {
			server = new GameServer(port, Path.Combine(AppContext.BaseDirectory, questions));
			server.Start();
		}
		Environment.SetEnvironmentVariable("QUIZ_SERVER", "http://127.0.0.1:" + port);
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateTempSubdirectory().FullName);
		Console.SetOut(output);
		Scenes.Register();
		Host.Start("Login");
		Host.Run(0.2f);
	}

	public void Dispose()
	{
		server?.Stop();
	}

	protected static void Press(string name) { Program.Command("press " + name); }

	protected static void Type(string name, string text) { Program.Command("type " + name + " " + text); }

	protected static bool Shown(string name) { return GameObject.Find(name) != null; }

	protected static string Text(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	protected static void Register(string email)
	{
		Press("Login");
		Type("Email", email);
		Type("Password", "secret");
		Press("Register");
	}

	protected static AnswerType RightAnswer()
	{
		AnswerType right = AnswerType.None;
		HttpRequest.Instance.LoadLocalData((code, message, lists) => right = lists[0].questions.Find(q => q.question == Text("Question")).rightAnswer);
		return right;
	}

	/// <summary>Answers, then waits past the reveal and the next question.</summary>
	protected static void Answer(AnswerType answer)
	{
		Press("Answer" + answer);
		Host.Run(5);
	}
}

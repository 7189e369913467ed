/*
 * These tests drive the quiz the way a player would. They press named UI objects and read their
 * labels through the GameTest helpers, and they use RightAnswer to look up the right answer to the
 * shown question in the local question data. The three fixtures cover different servers: one never
 * starts a server, one serves a refusing reply, and one keeps the default server up for a
 * registered player who uses every support.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LocalDataGameTests : GameTest
{
	/// <summary>
	/// No server is started, so the questions must come from local data. Pressing Guest and then
	/// Start leaves each test at the first question.
	/// </summary>
	public LocalDataGameTests() : base(false)
	{
		Press("Guest");
		Press("Start");
	}

	[Fact]
	public void RightAnswersToTheEndWinTheTopPrize()
	{
		for (int i = 0; i < 15; i++) {
			Answer(RightAnswer());
		}
		Assert.Equal("You won 250,000,000 VND", Text("Prize"));
		// Sound plays are written to the console, which the base class captures in output.
		Assert.Contains("play ques15", output.ToString());
		Assert.Contains("play best_player", output.ToString());
		Assert.True(Shown("Firework"));
		// After the win, five seconds of running bring the game back to the Menu scene.
		Host.Run(5);
		Assert.Equal("Menu", Host.Scene);
	}

	[Fact]
	public void AWrongAnswerAfterQuestionFiveKeepsThatMilestone()
	{
		for (int i = 0; i < 5; i++) {
			Answer(RightAnswer());
		}
		// If the right answer is A this picks B, otherwise A, so the pick always differs from the
		// right one.
		Answer(RightAnswer() == AnswerType.A ? AnswerType.B : AnswerType.A);
		Assert.Equal("You won 2,000,000 VND", Text("Prize"));
	}
}

public class RefusedQuestionsGameTests : GameTest
{
	public RefusedQuestionsGameTests() : base(true, Refusal()) { }

	private static string Refusal()
	{
		string file = Path.GetTempFileName();
		// The reply carries a result code and an empty info object, and the test expects the game
		// to fall back to local questions.
		File.WriteAllText(file, "{\"result\": {\"code\": \"10001\"}, \"info\": {}}");
		return file;
	}

	[Fact]
	public void AServerThatRefusesGivesTheLocalQuestions()
	{
		Press("Guest");
		Press("Start");
		Assert.NotEqual("", Text("Question"));
	}
}

public class SupportTests : GameTest
{
	[Fact]
	public void EachSupportWorksOnceAndStopSendsThePrize()
	{
		Register("eve@example.com");
		Press("Start");
		AnswerType right = RightAnswer();
		AnswerType[] all = { AnswerType.A, AnswerType.B, AnswerType.C, AnswerType.D };
		Press("Support50");
		// Support50 blanks two answer labels, so the hidden answers are the ones whose text is
		// empty.
		AnswerType[] hidden = all.Where(a => Text("Answer" + a) == "").ToArray();
		Assert.Equal(2, hidden.Length);
		Assert.DoesNotContain(right, hidden);

		Press("SupportAudience");
		Host.Run(3);
		// The number sits between '(' and '%'; for a label such as "A (60%)", piece 1 is "60".
		int[] percents = all.Select(a => int.Parse(Text("Bar" + a).Split('(', '%')[1])).ToArray();
		Assert.Equal(100, percents.Sum());
		// Subtracting one from the enum value lines the array up with A to D, taking A as 1.
		Assert.True(percents[(int)right - 1] > 50);
		Assert.All(hidden, a => Assert.Equal(0, percents[(int)a - 1]));

		Press("SupportPro");
		Press("Answer" + right);
		// With SupportPro active, pressing an answer only marks it with the "answer" sprite
		// instead of submitting it.
		Assert.Equal("answer", GameObject.Find("Answer" + right).GetComponent<UIImageButton>().normalSprite);
		Press("Advisor1");
		Press("Advisor2");
		Press("Advisor3");
		Host.Run(2);
		Assert.True(GamePlay.Instance.CanAnswer());
		Assert.All(GamePlay.Instance.supporters.choosenAnswers, l => Assert.DoesNotContain(hidden, a => a.ToString() == l.text));

		Answer(right);
		Press("SupportCall");
		Press("Friend1");
		Host.Run(2);
		Assert.True(GamePlay.Instance.CanAnswer());
		Assert.NotEqual("", GamePlay.Instance.callSupporters.choosenAnswers[0].text);
		Assert.All(new[] { SupportType.Support50, SupportType.SupportAudience, SupportType.SupportPro, SupportType.SupportCall }, s => Assert.False(GamePlay.Instance.CanUseSupport(s)));

		Press("SupportStop");
		// One right answer was given before stopping, which pays 200,000 VND and leaves a score of
		// 200.
		Assert.Equal("You won 200,000 VND", Text("Prize"));
		Assert.Equal(200, GameManager.player.score);
	}
}

using UnityEngine;
using Xunit;

public class HighScoreTests : GameTest
{
	private static void Seed(string name, int coin)
	{
		UserInfo user = new UserInfo { uid = "", userName = name, email = name + "@example.com", avatar = "" };
		// UpdateScore runs inside the login callback so that it receives the logged-in player
		// object.
		HttpRequest.Instance.UserLogin(user, (code, message, player) => HttpRequest.Instance.UpdateScore(player, coin, (c, m, u) => { }));
		Host.Run(0.2f);
	}

	[Fact]
	public void TheTopThreeAndThePlayersOwnRowShow()
	{
		Seed("ann", 5000);
		// A score of 3000000 is shown as "3,000,000,000 VND", just as ann's 5000 shows as
		// "5,000,000".
		Seed("bob", 3000000);
		Seed("cid", 12000);
		Seed("dee", 100);
		Register("ann@example.com");
		Press("HighScore");
		Assert.Equal(new[] { "bob", "cid", "ann" }, new[] { Text("Top1Name"), Text("Top2Name"), Text("Top3Name") });
		Assert.Equal("3,000,000,000 VND", Text("Top1Score"));
		Assert.Equal("5,000,000 VND", Text("PlayerScore"));
		Assert.False(Shown("ScoreWarning"));
	}

	[Fact]
	public void AGuestSeesTheWarningAndTheMenuStaysWhenTheServerIsDown()
	{
		Press("Guest");
		Press("HighScore");
		Assert.True(Shown("ScoreWarning"));
		Assert.False(Shown("Player"));
		Press("Close");
		// The server is stopped only after the first visit. Pressing HighScore again must leave
		// the menu in place with no panel or loading overlay.
		server.Stop();
		Press("HighScore");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("HighScorePanel"));
		Assert.False(Shown("Loading"));
	}

	[Fact]
	public void GetUserInfoAnswersTheUserOfItsUid()
	{
		Seed("ann", 1);
		Seed("bob", 2);
		UserInfo found = null;
		// The second seeded user is expected to have uid 2.
		HttpRequest.Instance.GetUserInfo(2, (code, message, user) => found = user);
		Host.Run(0.2f);
		Assert.Equal("bob@example.com", found.email);
	}
}

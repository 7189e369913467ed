/*
 * These tests cover the Login scene: the guest play limit, music volume, register field checks,
 * logging in again with a stored email, and a warning when the server is down.
 */
using UnityEngine;
using Xunit;

public class LoginTests : GameTest
{
	[Fact]
	public void GuestPlaysUntilTheFreePlaysRunOut()
	{
		// Each guest entry lowers REMAIN_TIME from 2 to 0, and the fourth entry is refused with a
		// warning.
		for (int left = 2; left >= 0; left--) {
			Press("Guest");
			Assert.Equal("Menu", Host.Scene);
			Assert.Equal(left, PlayerPrefs.GetInt("REMAIN_TIME"));
			Host.Start("Login");
			Host.Run(0.2f);
		}
		Press("Guest");
		Assert.Equal("Login", Host.Scene);
		Assert.True(Shown("GuestWarning"));
	}

	[Fact]
	public void TheMusicTurnedOffComesBackOnAtTheNewVolume()
	{
		MusicEffect.TurnOnTurnOffMusic(false, 10);
		Assert.False(MusicEffect.audioSource.isPlaying);
		MusicEffect.TurnOnTurnOffMusic(true, 5);
		Assert.True(MusicEffect.audioSource.isPlaying);
		// A volume of 5 becomes 0.5, so the value is divided by ten.
		Assert.Equal(0.5f, MusicEffect.audioSource.volume);
	}

	[Fact]
	public void RegisterChecksItsFieldsThenTheStoredEmailLogsIn()
	{
		Press("Login");
		Assert.True(Shown("RegisterPanel"));
		Press("Background");
		Assert.False(Shown("RegisterPanel"));
		// An email with no '@' is refused with a warning.
		Register("carol.example.com");
		Assert.True(Shown("RegisterWarning"));
		// The wait lets the warning go before the next attempt.
		Host.Run(2);
		Type("Email", "carol@example.com");
		Type("Password", "");
		Press("Register");
		Assert.True(Shown("RegisterWarning"));
		Type("Password", "secret");
		Press("Register");
		Assert.Equal("Menu", Host.Scene);
		Assert.Equal(1, LoginManager.loginMode);
		string uid = GameManager.player.uid;
		// The user name is the part of the email before '@'.
		Assert.Equal("carol", GameManager.player.userName);

		Host.Start("Login");
		Host.Run(0.2f);
		// With the player cleared, Login must use the stored email and come back with the same
		// uid.
		GameManager.player = null;
		Press("Login");
		Assert.Equal("Menu", Host.Scene);
		Assert.Equal(uid, GameManager.player.uid);
	}
}

public class ServerDownLoginTests : GameTest
{
	public ServerDownLoginTests() : base(false) { }

	[Fact]
	public void LoginShowsTheWarningAndStays()
	{
		Register("dan@example.com");
		Assert.True(Shown("LoginWarning"));
		Assert.Equal("Login", Host.Scene);
	}
}

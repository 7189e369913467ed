/*
 * These tests start at the Menu as a guest and check the loading overlay, the rules panel, sound
 * volume and the pages opened by the more-games logos.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	public MenuTests()
	{
		Press("Guest");
	}

	[Fact]
	public void StartShowsTheLoadingOverlayAndLoadsMain()
	{
		// Touch is used instead of Press so the overlay can be checked before one frame loads
		// Main.
		UICamera.Touch(GameObject.Find("Start"));
		Assert.True(Shown("Loading"));
		Host.Frame();
		Assert.Equal("Main", Host.Scene);
	}

	[Fact]
	public void HowToPlayShowsTheRulesAndClosesBackToTheMenu()
	{
		Press("HowtoPlay");
		Assert.True(Shown("Rules"));
		Assert.False(Shown("MainMenu"));
		Assert.Contains("play luatchoi", output.ToString());
		Press("Close");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("HelpPanel"));
	}

	[Fact]
	public void TheSoundTurnedOffComesBackOnAtTheNewVolume()
	{
		SoundEffect.TurnOnTurnOffSound(false, 10);
		SoundEffect.TurnOnTurnOffSound(true, 5);
		// A volume of 5 becomes 0.5, matching the music scaling.
		Assert.Equal(0.5f, SoundEffect.audioSource.volume);
	}

	[Fact]
	public void MoreGamesOpensEachGamesPage()
	{
		Press("MoreGame");
		Press("Logo1");
		Press("Logo2");
		// Opening a page is logged to the captured console as an "open" line.
		Assert.Contains("open https://itunes.apple.com/us/app/example-quiz/id000000000", output.ToString());
		Assert.Contains("open https://www.facebook.com/examplegamepage", output.ToString());
	}
}

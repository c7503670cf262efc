/*
 * Drives the menu scene through the test engine's taps, key presses and panel buttons, checking
 * the saved MusicOn preference, which buttons exist, recorded sounds, ad flags, shared text and
 * opened URLs. Each test except one starts from Host.Menu, which resets the engine and static ad
 * and share state before loading level 1.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

/// <summary>Scene 1, the menu, as the engine runs it.</summary>
public class MenuTests
{
	[Fact]
	public void SoundToggleSwapsTheButtonsAndTheMusic()
	{
		Host.Menu();
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		AudioSource music = Host.Find("GameMusic").GetComponent<AudioSource>();

		// Each sound button swaps itself for the other one, writes MusicOn, and turns the music
		// off or back on at full volume.
		Engine.Tap("Soundbutton");
		Engine.Frame();
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.NotNull(Host.Find("Soundbuttonoff"));
		Assert.Null(Host.Find("Soundbutton"));
		Assert.False(music.enabled);

		Engine.Tap("Soundbuttonoff");
		Engine.Frame();
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.NotNull(Host.Find("Soundbutton"));
		Assert.Null(Host.Find("Soundbuttonoff"));
		Assert.True(music.enabled);
		Assert.Equal(1, music.volume);
	}

	[Fact]
	public void MusicIsQuieterOutsideTheMenuAndOnlyAnExactFalseKeepsItOff()
	{
		Host.Bare();
		// Any stored value other than exactly "False", such as "off", is rewritten to "True" when
		// the menu loads.
		PlayerPrefs.SetString("MusicOn", "off");
		Scenes.Register();
		Engine.LoadLevel(1);
		Engine.Frame();
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));

		Engine.Tap("Playbutton");
		Engine.Frame();
		Assert.Equal(2, Application.loadedLevel);
		// Outside the menu the same music plays at 0.2 volume.
		Assert.Equal(0.2f, Host.Find("GameMusic").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void PlayClicksAsksForAnInterstitialAndLoadsTheLevel()
	{
		Host.Menu();
		Engine.Tap("Playbutton");
		// The tap plays one click and asks for one interstitial; level 2 has already loaded with
		// no extra frame.
		Assert.Equal("buttonClick", Engine.sounds.Single().clip.name);
		Assert.Equal(1, Ads.interstitials);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(Host.Find("_FireButton"));
	}

	[Fact]
	public void ClickIsSilentWithTheMusicOff()
	{
		Host.Menu();
		Engine.Tap("Soundbutton");
		Engine.Tap("Sharebutton");
		Engine.Tap("MGbuttons");
		// Only the first tap's click is recorded; the taps made after muting stay silent.
		Assert.Single(Engine.sounds);
	}

	[Fact]
	public void ShareSendsTheTitleAndStoreLink()
	{
		Host.Menu();
		Engine.Tap("Sharebutton");
		string shared = SocialNetworks.shared.Single();
		Assert.EndsWith(" https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID", shared);
		// IndexOf above 0 requires some title text before the space and the link.
		Assert.True(shared.IndexOf(" https:") > 0);
	}

	[Fact]
	public void MoreGamesOpensTheStorePageExceptInTheWindowsEditor()
	{
		Host.Menu();
		Engine.Tap("MGbuttons");
		Assert.StartsWith("https://play.google.com/store/apps/developer?id=", Engine.urls.Single());

		Application.platform = RuntimePlatform.WindowsEditor;
		Engine.Tap("MGbuttons");
		// In the Windows editor the tap opens nothing, so only the first URL is recorded.
		Assert.Single(Engine.urls);
	}

	[Fact]
	public void EscapeOpensAndClosesTheQuitPanel()
	{
		Host.Menu();
		// Escape toggles the quit panel, which hides the menu and shows the native ad; "no" closes
		// it, and "yes" quits.
		Engine.Press("escape");
		Assert.NotNull(Host.Find("quitPanel"));
		Assert.True(Ads.nativeShown);
		Assert.Null(Host.Find("mainMenu"));
		Assert.Null(Host.Find("policyBtn"));
		Assert.Null(Host.Find("Playbutton"));

		Engine.Press("escape");
		Assert.Null(Host.Find("quitPanel"));
		Assert.False(Ads.nativeShown);
		Assert.NotNull(Host.Find("mainMenu"));

		Engine.Press("escape");
		Assert.True(PanelButton.Press("no"));
		Engine.Frame();
		Assert.Null(Host.Find("quitPanel"));
		Assert.False(Ads.nativeShown);

		Engine.Press("escape");
		Assert.True(PanelButton.Press("yes"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PolicyHidesTheMenuAndEscapeIsIgnoredMeanwhile()
	{
		Host.Menu();
		// The policy view hides every menu element, and escape opens no quit panel while it shows.
		Assert.True(PanelButton.Press("privacy"));
		Engine.Frame();
		Assert.NotNull(Host.Find("policy"));
		foreach (string name in new[] { "mainMenu", "Playbutton", "Sharebutton", "MGbuttons", "Soundbutton", "title", "policyBtn" })
			Assert.Null(Host.Find(name));

		Engine.Press("escape");
		Assert.Null(Host.Find("quitPanel"));

		Assert.True(PanelButton.Press("back"));
		Engine.Frame();
		Assert.Null(Host.Find("policy"));
		// Music is still on, so "back" restores Soundbutton and not the off button.
		Assert.Null(Host.Find("Soundbuttonoff"));
		foreach (string name in new[] { "mainMenu", "Playbutton", "Sharebutton", "MGbuttons", "Soundbutton", "title", "policyBtn" })
			Assert.NotNull(Host.Find(name));
	}
}

// The menu scene's script (firstGame).
using UnityEngine;
using Xunit;

/// <summary>
/// Each Run("menu") reloads the menu scene within the same test while PlayerPrefs keep this test's
/// temporary file, so stored settings carry over to the reload.
/// </summary>
public class MenuTests : Play {
	/// <summary>
	/// Common start of each banner output line; Top or Bottom and then the event follow it.
	/// </summary>
	const string Banner = "ad banner ca-app-pub-0000000000000000/0000000000 ";

	[Fact]
	public void SoundToggleSwapsTheButtonsStoresSoundAndIsRestoredAtTheNextStart() {
		Assert.Contains("play _soundClick", Run("menu", "click panelSoundOn"));
		Assert.Equal(1, PlayerPrefs.GetInt("SOUND"));
		Assert.True(Position("ButtonSound_0").y > Position("ButtonSound_1").y);

		Run("menu");
		Assert.True(Position("ButtonSound_0").y > Position("ButtonSound_1").y);
		// Turning sound off plays no click, stores 0 and puts ButtonSound_1 back on top.
		Assert.DoesNotContain("play _soundClick", Then("click panelSoundOff"));
		Assert.Equal(0, PlayerPrefs.GetInt("SOUND"));
		Assert.True(Position("ButtonSound_0").y < Position("ButtonSound_1").y);
	}

	[Fact]
	public void MusicToggleStoresMusicAndTheGameplayPlaysItOnlyWhileOn() {
		// After panelMusicOn stores MUSIC 1 the gameplay plays no music; after panelMusicOff
		// stores 0 it does.
		Run("menu", "click panelMusicOn");
		Assert.Equal(1, PlayerPrefs.GetInt("MUSIC"));
		Assert.True(Position("ButtonMusic_0").y > Position("ButtonMusic_1").y);
		Assert.DoesNotContain("play _musicSound", Then("click panelNewGame"));

		Run("menu");
		Assert.True(Position("ButtonMusic_0").y > Position("ButtonMusic_1").y);
		Assert.Contains("play _musicSound", Then("click panelMusicOff", "click panelContinue"));
		Assert.Equal(0, PlayerPrefs.GetInt("MUSIC"));
	}

	[Fact]
	public void NewGameAndContinueDestroyTheBannersAndLoadTheGameplay() {
		// Continue takes level 3 and 10 points from the prefs, while New Game starts at level 1.
		PlayerPrefs.SetInt("LastLevel", 3);
		PlayerPrefs.SetInt("LastPoint", 10);
		string output = Run("menu", "click panelContinue");
		foreach (string banner in new[] { "Top", "Bottom" }) {
			Assert.Contains(Banner + banner + " hidden", output);
			Assert.Contains(Banner + banner + " destroyed", output);
		}
		Assert.False(gameEngine2._isNewGame);
		Assert.Equal("3", Text("LevelScoreText"));
		Assert.Equal("10", Text("HomeScoreText"));

		Run("menu", "click panelNewGame");
		Assert.True(gameEngine2._isNewGame);
		Assert.Equal("1", Text("LevelScoreText"));
	}

	[Fact]
	public void StartSignsInLeaderboardShowsAndExitQuits() {
		string output = Run("menu", "click panelLeaderboard", "click panelExit");
		Assert.Contains("==iOS GC authenticate OK", output);
		Assert.Contains("leaderboard shown", output);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void StartRequestsLoadsAndShowsBothBanners() {
		string output = Run("menu");
		foreach (string banner in new[] { "Top", "Bottom" }) {
			Assert.Contains(Banner + banner + " created\n" + Banner + banner + " loaded\n" + Banner + banner + " shown", output);
		}
	}
}

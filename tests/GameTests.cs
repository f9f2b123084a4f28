using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	/// <summary>
	/// The running level's line: full sound, normal time and only the pause button drawn.
	/// </summary>
	const string playing = "Levels volume=1 timeScale=1: Button pausedButtonStyle";
	/// <summary>
	/// The game-over panel, drawn with sound muted and time stopped.
	/// </summary>
	const string gameOver = "Levels volume=0 timeScale=0: Box gameOverBackgroundStyle, Button gameRestartIconStyle, Button gameHomeIconStyle, Button pausedButtonStyle";
	/// <summary>
	/// xUnit builds a new instance for each test, so each gets an empty writer.
	/// </summary>
	StringWriter output = new StringWriter ();

	public GameTests () {
		Console.SetOut (output);
	}

	static string Home () {
		Player.Start ();
		// Loading gives way to HomeMenu once 10 seconds of frames have run.
		return Player.Run ("wait 10");
	}

	// Opens the level from the level selection, as saved progress would have unlocked it.
	static string Play (int level) {
		Home ();
		PlayerPrefs.SetInt ("Lvl" + level, 1);
		Player.Run ("tap playButton");
		if (level > 10)
			Player.Run ("tap ElevenToTwenty");
		// Buttons repeat per page of ten: level 15 gives index (15 - 1) % 10 = 4, "five", on the
		// page ElevenToTwenty opens.
		Player.Run ("tap " + new[] { "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten" }[(level - 1) % 10]);
		// Covers level one's load, which the locked-level test times at exactly seven seconds.
		return Player.Run ("wait 7");
	}

	static LvlManager Level () {
		// Single throws unless exactly one LvlManager is registered, so a reload that kept the old
		// scripts would fail here.
		return Engine.scripts.OfType<LvlManager> ().Single ();
	}

	int Printed (string line) {
		// Counts whole printed lines, so an ad asked for twice gives 2.
		return output.ToString ().Split ('\n').Count (printed => printed == line);
	}

	[Fact]
	public void LoadingShowsItsBoxThenHomeMenuAfterTenSeconds () {
		Assert.Equal ("Loading volume=1 timeScale=1: Box loadingStyle", Player.Start ());
		// 9.875 is 79 frames of 0.125, exact in binary, so one more frame reaches exactly 10
		// seconds.
		Assert.StartsWith ("Loading", Player.Run ("wait 9.875"));
		Assert.StartsWith ("HomeMenu", Player.Run ("wait 0.125"));
	}

	[Fact]
	public void PlayOpensLevelSelection () {
		Home ();
		Assert.StartsWith ("SelectLevel volume=1 timeScale=1: Box backgroundStyle, Button backButtonStyle", Player.Run ("tap playButton"));
	}

	[Fact]
	public void MoreGamesOpensItsAddress () {
		Home ();
		Player.Run ("tap MoreButton");
		Assert.Equal (1, Printed ("OpenURL https://play.google.com/store/apps/details?id=YOUR_MORE_GAMES_APP_ID"));
	}

	[Fact]
	public void SoundIconsMuteAndUnmute () {
		Assert.Contains ("Button soundONIconStyle", Home ());
		string muted = Player.Run ("tap soundONIcon");
		Assert.StartsWith ("HomeMenu volume=0", muted);
		Assert.EndsWith ("Button soundOFFIconStyle", muted);
		Assert.EndsWith ("Button soundONIconStyle", Player.Run ("tap soundOFFIcon"));
		Assert.Equal (1, AudioListener.volume);
	}

	[Fact]
	public void QuitPanelNoReloadsYesQuitsAndItsAdOpensThePromotedApp () {
		Console.SetIn (new StringReader ("wait 10\ntap quitButton\ntap AdClickBtn\ntap quitNo\ntap quitButton\ntap quitYes\nwait 1\n"));
		Player.Main ();
		// RemoveEmptyEntries drops the empty string after the final newline.
		string[] lines = output.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);
		string home = "HomeMenu volume=1 timeScale=1: Box backgroundStyle, Button titleStyle, Button playButtonStyle, Button MoreButtonStyle, Button quitButtonStyle, Button soundONIconStyle";
		string panel = home + ", Box QuitbackgroundStyle, Button quitNoStyle, Button quitYesStyle, Button ADClickBtnStyle";
		// Skip drops the Loading line Start printed; OpenURL comes before its scene line; after
		// quitYes the quit flag stops Main, so "wait 1" is never read.
		Assert.Equal (new[] { home, panel, "OpenURL https://play.google.com/store/apps/details?id=YOUR_PROMOTED_APP_ID", panel, home, panel, "Quit", panel }, lines.Skip (1));
	}

	[Fact]
	public void LevelSelectionPagesAndBack () {
		Home ();
		PlayerPrefs.SetInt ("Lvl11", 1);
		Player.Run ("tap playButton");
		Assert.Contains ("Button ElevenStyle, Box lockImage", Player.Run ("tap ElevenToTwenty"));
		Assert.Contains ("Button oneStyle, Box lockImage", Player.Run ("tap OneToTen"));
		Assert.StartsWith ("HomeMenu", Player.Run ("tap backButton"));
	}

	[Fact]
	public void LockedLevelDoesNothingAndLevelOneLoadsAfterSevenSeconds () {
		Home ();
		string page = Player.Run ("tap playButton");
		// A locked level's button leaves the page exactly as it was.
		Assert.Equal (page, Player.Run ("tap two"));
		Assert.Equal ("SelectLevel volume=1 timeScale=1: Box backgroundStyle, Box LoadingImage \"Loading . . .\"", Player.Run ("tap one"));
		// The chosen level number is saved as direction; the unlocked-level test below gets 3.
		Assert.Equal (1, PlayerPrefs.GetInt ("direction"));
		Assert.StartsWith ("SelectLevel", Player.Run ("wait 6.875"));
		// The loading tap frame plus 6.875 seconds still shows the selection; the next frame, at 7
		// seconds, opens the level.
		Assert.Equal (playing, Player.Run ("wait 0.125"));
		Assert.Equal (0, Printed ("Ad interstitial"));
	}

	[Fact]
	public void UnlockedLevelAsksForTheInterstitialAndLoadsWhenItIsClicked () {
		Home ();
		PlayerPrefs.SetInt ("Lvl3", 1);
		Player.Run ("tap playButton");
		Player.Run ("tap three");
		Player.Run ("wait 1.875");
		Assert.Equal (0, Printed ("Ad interstitial"));
		// No ad after 2 seconds counting the tap's own frame, one ad after one frame more.
		Player.Run ("wait 0.125");
		Assert.Equal (1, Printed ("Ad interstitial"));
		// Stands in for the user clicking the ad, on the stub's static instance.
		AdsManager.Instance.isinterstitialclicked = true;
		Assert.Equal (playing, Player.Run ("wait 0.125"));
		Assert.Equal (3, PlayerPrefs.GetInt ("direction"));
	}

	[Fact]
	public void LevelSetupLaysOutOnlyTheChosenLevel () {
		Play (15);
		LvlManager level = Level ();
		Assert.Same (level.SnowTextureForTerrain[0], level.tr.terrainData.splatPrototypes[0].texture);
		Assert.True (level.Snow.activeSelf);

		Play (8);
		level = Level ();
		Assert.Same (level.GrassTextureForTerrain[0], level.tr.terrainData.splatPrototypes[0].texture);
		Assert.False (level.Snow.activeSelf);
		// Every field whose name holds a digit must be active exactly when its first number is 8:
		// Lvl18 reads 18, so it stays off.
		foreach (FieldInfo field in typeof (LvlManager).GetFields ().Where (field => Regex.IsMatch (field.Name, @"\d")))
			Assert.True (((GameObject)field.GetValue (level)).activeSelf == (Regex.Match (field.Name, @"\d+").Value == "8"), field.Name);
		// Fill gave every object its own place and rotation, so equality here means the car was
		// moved onto level 8's marker.
		Assert.Equal (level.Lvl8Position.transform.position, level.CarPosition.transform.position);
		Assert.Equal (level.Lvl8Position.transform.rotation, level.CarPosition.transform.rotation);
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelAndItsPanelButtonsWork () {
		Play (1);
		Assert.Equal ("Levels volume=0 timeScale=0: Box levelCompleteBackgroundStyle, Button nextLevelStyle, Button restartIconStyle, Button homeIconStyle, Button pausedButtonStyle", Player.Run ("trigger lvl1"));
		Player.Run ("wait 1");
		Assert.Equal (1, Printed ("Ad unity"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Lvl2"));
		Assert.Contains ("Button oneStyle, Button twoStyle, Box lockImage", Player.Run ("tap nextLevel"));
		Player.Run ("tap two");
		Player.Run ("wait 7");
		Player.Run ("trigger lvl2");
		Assert.Equal (playing, Player.Run ("tap restartIcon"));
		Player.Run ("trigger lvl2");
		// Home from a level opens the Loading scene, not HomeMenu, with sound back on.
		Assert.StartsWith ("Loading volume=1 timeScale=1", Player.Run ("tap homeIcon"));
	}

	[Fact]
	public void LastLevelShowsTheFinalPanel () {
		Play (20);
		Assert.Equal ("Levels volume=0 timeScale=0: Box levelCompleteBackgroundStyle, Button finalrestartlvlStyle, Button finalhomeIconlvlStyle, Button pausedButtonStyle", Player.Run ("trigger lvl20"));
		Assert.Equal (playing, Player.Run ("tap finalrestartlvl"));
		Player.Run ("trigger lvl20");
		Assert.StartsWith ("Loading volume=1 timeScale=1", Player.Run ("tap finalhomeIconlvl"));
	}

	[Fact]
	public void DrumEndsTheGameAfterOneAndAHalfSeconds () {
		Play (8);
		// A contact tagged tree changes nothing.
		Assert.Equal (playing, Player.Run ("collide tree"));
		Player.Run ("collide drum");
		Assert.Equal (playing, Player.Run ("wait 1.25"));
		// Counting the collide command's own frame: 0.125 + 1.25 = 1.375 seconds still playing,
		// 1.5 seconds over.
		Assert.Equal (gameOver, Player.Run ("wait 0.125"));
		Player.Run ("wait 1");
		Assert.Equal (1, Printed ("Ad heyzap"));
		Assert.Equal (playing, Player.Run ("tap gameRestartIcon"));
		Player.Run ("collide drum");
		Player.Run ("wait 1.5");
		Assert.StartsWith ("Loading volume=1 timeScale=1", Player.Run ("tap gameHomeIcon"));
	}

	[Fact]
	public void LeavingTheRoadOrLandingOnTheRoofEndsTheGameAfterOneSecond () {
		Play (1);
		Player.Run ("collide car");
		Assert.Equal (playing, Player.Run ("wait 0.75"));
		Assert.Equal (gameOver, Player.Run ("wait 0.125"));
		Assert.Equal (playing, Player.Run ("tap gameRestartIcon"));
		// TouchingRoad's timer drops 0.25 per 0.125 frame: the collide frame and six waiting
		// frames leave 0.25, the eighth frame reaches 0 and raises the flag.
		Player.Run ("collide road");
		Assert.Equal (playing, Player.Run ("wait 0.75"));
		Assert.Equal (gameOver, Player.Run ("wait 0.125"));
		Assert.Equal (playing, Player.Run ("tap gameRestartIcon"));
	}

	[Fact]
	public void PauseStopsTheGameAndItsButtonsWork () {
		Play (1);
		Assert.Equal ("Levels volume=0 timeScale=0: Button pausedButtonStyle, Box pausedBackgroundStyle, Button resumeIconStyle, Button restartIconStyle, Button homeIconStyle", Player.Run ("tap pausedButton"));
		Assert.Equal (1, Printed ("Ad unity"));
		Assert.Equal (playing, Player.Run ("tap resumeIcon"));
		Player.Run ("tap pausedButton");
		LvlManager level = Level ();
		Assert.Equal (playing, Player.Run ("tap restartIcon"));
		// Restart reloads the scene, so a new LvlManager replaces the old one.
		Assert.NotSame (level, Level ());
		Player.Run ("tap pausedButton");
		// Leaving from the pause panel restores time but leaves sound muted, unlike leaving from
		// the level complete panel.
		Assert.StartsWith ("Loading volume=0 timeScale=1", Player.Run ("tap homeIcon"));
	}
}

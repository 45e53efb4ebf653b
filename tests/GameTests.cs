/*
 * Drives the game end to end through Host commands (clicks, touches, keys and frame steps), then
 * checks the active scene, UI labels, which named objects exist, static fields on CrazyData and
 * FlurryUpdate1, PlayerPrefs and logged output. The helpers build on each other: Play feeds
 * commands in order, Text and Shown look objects up by name, and EndRound and Sweep are built from
 * Play. Each test calls Host.Start itself. PlayerPrefs are seeded before that call, and CrazyData
 * fields are overridden after it.
 */
using System.Net.Http;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job played as a user would, through the host's start, scenes and commands.
/// </summary>
public class GameTests : Fresh
{
	/// <summary>
	/// Runs the commands one by one, in the order given.
	/// </summary>
	static void Play(params string[] commands)
	{
		foreach (string command in commands) Host.Command(command);
	}

	static string Text(string name)
	{
		// GameObject.Find returns null when nothing matches, so this throws for an absent label;
		// use Shown where the label may be missing.
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	static bool Shown(string name)
	{
		// GameObject.Find only finds active objects, so a deactivated panel counts as not shown.
		return GameObject.Find(name) != null;
	}

	/// <summary>
	/// Leaves the round alone until it ends, then two frames for the panels to show.
	/// </summary>
	static void EndRound()
	{
		// Polls ten frames at a time, at most 200 times (2000 frames), and stops early once PAUSE
		// is set. The assert below fails if the round is still running after that.
		for (int i = 0; i < 200 && !CrazyData.PAUSE; i++) Play("frames 10");
		Play("frames 2");
		Assert.True(CrazyData.PAUSE);
	}

	/// <summary>
	/// Turns one way five times, then back: each of the six sides comes round once.
	/// </summary>
	static void Sweep(string turn, string back)
	{
		for (int i = 0; i < 5; i++) Play(turn, "frames 5");
		for (int i = 0; i < 5; i++) Play(back, "frames 5");
	}

	[Fact]
	public void MenuOpensEachScreenAndExitEndsTheRun()
	{
		// Each back button returns to the home screen before the next menu button is clicked.
		Host.Start();
		Assert.Equal("HomeScreen", Engine.scene);
		Play("click playButton");
		Assert.Equal("LevelSelector", Engine.scene);
		Play("click backButton", "click creditsButton");
		Assert.Equal("Credits", Engine.scene);
		Play("click backButton", "click tutorialButton");
		Assert.Equal("TutorialScreen", Engine.scene);
		Play("click menuButton");
		Assert.Equal("HomeScreen", Engine.scene);
		Play("click exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelPickerShowsEachLevelsTimesOrItsLock()
	{
		// These prefs are seeded before start so the picker can read them. The asserts below
		// expect them on the Psycho page.
		PlayerPrefs.SetFloat("lastScore2", 12.5f);
		PlayerPrefs.SetFloat("bestScore2", 30f);
		Host.Start();
		// Set after start, so the Nutts page reached by prevButton shows its lock and purchase
		// prompt.
		CrazyData.LEVEL_THREE = 0;
		Play("click playButton", "click nextButton", "frames 16");
		Assert.Equal("Psycho", Text("levelLabel"));
		Assert.Equal("Last: 12.50s", Text("lastLabel"));
		Assert.Equal("Best: 30.00s", Text("bestLabel"));
		Play("click backButton", "click playButton", "click prevButton", "frames 16");
		Assert.Equal("Nutts", Text("levelLabel"));
		Assert.Equal("Locked", Text("bestLabel"));
		Assert.Equal("Tap To Purchase", Text("startLabel"));
		Assert.True(GameObject.Find("lockIcon").GetComponent<UISprite>().enabled);
	}

	static void OnlyInstruction(int step)
	{
		// Checks instruction0 to instruction4: only the one at step is found.
		for (int i = 0; i < 5; i++) Assert.Equal(i == step, Shown("instruction" + i));
	}

	[Fact]
	public void TutorialWalksItsInstructionsOneAtATime()
	{
		Host.Start();
		Play("click tutorialButton");
		OnlyInstruction(0);
		Assert.False(Shown("backInstructionButton"));
		// Four next clicks reach step 4, where goAgain replaces the navigation buttons.
		for (int step = 1; step <= 4; step++) {
			Play("click nextInstructionButton");
			OnlyInstruction(step);
		}
		Assert.True(Shown("goAgain"));
		Assert.False(Shown("nextInstructionButton") || Shown("backInstructionButton") || Shown("lableForDown"));
		Play("click goAgain");
		OnlyInstruction(0);
		Assert.False(Shown("goAgain"));
		Assert.True(Shown("nextInstructionButton") && Shown("lableForDown"));
		// Two nexts reach step 2, and one back returns to step 1, which still offers the back
		// button. Step 0 does not.
		Play("click nextInstructionButton", "click nextInstructionButton", "click backInstructionButton");
		OnlyInstruction(1);
		Assert.True(Shown("backInstructionButton"));
		Play("click backInstructionButton");
		OnlyInstruction(0);
		Assert.False(Shown("backInstructionButton"));
	}

	[Fact]
	public void RoundLeftAloneEndsAndItsTimesOutliveTheRun()
	{
		Host.Start();
		Play("click playButton", "click startButton");
		Assert.Equal("CrazyHexagon", Engine.scene);
		Assert.True(GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled);
		EndRound();
		for (int i = 1; i <= 5; i++) Assert.True(Shown("myGUI" + i));
		Assert.True(Shown("retryButton") && Shown("menuButton") && Shown("backButton1"));
		Assert.False(GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled);
		// The round's time must come back from PlayerPrefs under lastScore1 and bestScore after
		// quit and Restart.
		float time = CrazyData.SCORE;
		Assert.True(time > 1f);
		Play("quit");
		Restart();
		Assert.Equal(time, PlayerPrefs.GetFloat("lastScore1"));
		Assert.Equal(time, PlayerPrefs.GetFloat("bestScore"));
	}

	[Fact]
	public void TurningBothWaysClearsRingsAndChangesTheLight()
	{
		Host.Start();
		Play("click playButton", "click startButton", "frames 20");
		Assert.Equal("TotelHex: 0", Text("totalHex"));
		Color before = GameObject.Find("Light").GetComponent<Light>().color;
		// Each sweep pairs opposite inputs, so touch 1000 turns the same way as key right and
		// touch 100 the same way as key left. Alternating keeps either direction below the sixteen
		// one-way turns that raise CHEATER.
		Sweep("touch 1000", "key left");
		Sweep("key right", "touch 100");
		Play("touch 100", "touch 1000", "frames 10");
		Assert.False(CrazyData.PAUSE || CrazyData.CHEATER);
		Assert.Equal(5, CrazyData.STATE);
		Assert.NotEqual("TotelHex: 0", Text("totalHex"));
		Assert.NotEqual(before, GameObject.Find("Light").GetComponent<Light>().color);
	}

	[Fact]
	public void SixteenTurnsOneWayRaiseTheCheaterWarning()
	{
		Host.Start();
		Play("click playButton", "click startButton", "frames 20");
		// Fifteen left turns stay under the warning, and the sixteenth sets CHEATER.
		for (int i = 0; i < 15; i++) Play("key left", "frames 5");
		Assert.False(CrazyData.CHEATER);
		Play("key left", "frames 2");
		Assert.True(CrazyData.CHEATER);
		Assert.Contains("button: Start Over", GUI.drawn);
		// Start Over pauses the round, clears CHEATER and stores 1 in beComeCheater. From later
		// frames the button is no longer drawn.
		Play("click Start Over");
		Assert.True(CrazyData.PAUSE);
		Assert.False(CrazyData.CHEATER);
		Assert.Equal(1, PlayerPrefs.GetInt("beComeCheater"));
		Play("frames 2");
		Assert.DoesNotContain("button: Start Over", GUI.drawn);
		Assert.True(Shown("retryButton"));
	}

	[Fact]
	public void RetryPlaysOnAndTheRoundAfterTheFifthShowsAnAd()
	{
		Host.Start();
		Play("click playButton", "click startButton");
		// level_1_Tries is 1 after start, so after retry n it reads 1 + n. No interstitial is
		// logged through the fifth retry, but ending the sixth round logs one.
		for (int retry = 1; retry <= 5; retry++) {
			EndRound();
			Play("click retryButton", "frames 5");
			Assert.Equal(1 + retry, FlurryUpdate1.level_1_Tries);
			Assert.False(Shown("myGUI1") || Shown("retryButton"));
			Assert.False(CrazyData.PAUSE);
			Assert.True(CrazyData.SCORE > 0f);
		}
		Assert.DoesNotContain("Interstitial ad shown", output.ToString());
		EndRound();
		Assert.Contains("Interstitial ad shown", output.ToString());
	}

	[Fact]
	public void StartReportsTriesCheaterCountAndDeviceId()
	{
		// Seeded before start so the logged event reports Become Cheater=2.00.
		PlayerPrefs.SetInt("beComeCheater", 2);
		Host.Start();
		Assert.False(string.IsNullOrEmpty(FlurryUpdate1.deviceID));
		Assert.Contains("Flurry LogUserID " + FlurryUpdate1.deviceID, output.ToString());
		Assert.Contains("Flurry LogEvent CrazydataUptater, level 1 Tries=1.00, level 2 Tries=0.00, level 3 Tries=0.00, Become Cheater=2.00", output.ToString());
	}

	[Fact]
	public void RankChallengeGetsTheRanksThatFollowFromThePosts()
	{
		Host.Start();
		HttpClient client = new HttpClient();
		// Ann's numbers rank against the others this way: high 50 is 2nd behind 80, avg 20 is 3rd
		// below 30 and 25, and try 9 is 1st above 5 and 3, which gives "2 3 1".
		client.GetStringAsync(CrazyData.URL + "type=4&userID=ann&high=50&avg=20&try=9").Wait();
		client.GetStringAsync(CrazyData.URL + "type=4&userID=bob&high=80&avg=25&try=3").Wait();
		client.GetStringAsync(CrazyData.URL + "type=4&userID=cid&high=30&avg=30&try=5").Wait();
		CrazyData.CHALLENGENO = 4;
		CrazyData.USERID = "ann";
		Play("click playButton", "click startButton");
		// The ranks come back over HTTP while frames run. This polls up to 200 times, sleeping 10
		// ms and stepping a frame each time, until HRANK leaves 0.
		for (int i = 0; i < 200 && CrazyData.HRANK == 0; i++) {
			Thread.Sleep(10);
			Play("frames 1");
		}
		Assert.Equal("2 3 1", CrazyData.HRANK + " " + CrazyData.ARANK + " " + CrazyData.MRANK);
	}

	[Fact]
	public void RankChallengeWithTheServerDownLeavesTheRanksAndThrowsNothing()
	{
		Host.Start();
		// Nothing answers on loopback port 1, so the request fails. The loop stops early if any
		// Exception is logged, which the assert then rejects.
		CrazyData.URL = "http://127.0.0.1:1/Server.php?";
		CrazyData.CHALLENGENO = 4;
		Play("click playButton", "click startButton");
		for (int i = 0; i < 200 && !output.ToString().Contains("Exception"); i++) {
			Thread.Sleep(10);
			Play("frames 1");
		}
		Assert.DoesNotContain("Exception", output.ToString());
		Assert.Equal(0, CrazyData.HRANK);
	}
}

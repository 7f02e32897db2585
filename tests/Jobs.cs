/*
 * Drives the racing program end to end by feeding text commands and checking what it prints. Most
 * tests start it as a separate dotnet process through PlayWith; a few call Host.Main in this
 * process so they can read static state afterwards. Each test object gets its own PlayerPrefs
 * file, and every run inside one test shares it, so later runs see what earlier runs saved.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each job run as the README runs it: commands typed into the host, what it prints read back.
public class Jobs {
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts from a fresh,
	/// not-yet-created prefs file.
	/// </summary>
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

	/// <summary>
	/// Removing MORE_GAME_URL before the optional set keeps a value inherited from the test
	/// runner's environment from leaking into the child; passing null leaves the link unset.
	/// </summary>
	string PlayWith(string moreUrl, params string[] commands) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Host).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["PLAYERPREFS"] = prefs;
		start.Environment.Remove("MORE_GAME_URL");
		if (moreUrl != null) start.Environment["MORE_GAME_URL"] = moreUrl;
		Process program = Process.Start(start);
		// Closing stdin after all commands marks the end of input for the program.
		program.StandardInput.Write(string.Join("\n", commands) + "\n");
		program.StandardInput.Close();
		// Reading stdout to the end before WaitForExit keeps a full output pipe from blocking the
		// child while this side waits.
		string output = program.StandardOutput.ReadToEnd();
		program.WaitForExit();
		return output;
	}
	string Play(params string[] commands) { return PlayWith(null, commands); }
	/// The screens that `show` printed, in order.
	static string[] Screens(string output) { return output.Split("UIRoot\n"); }
	static string Screen(string output) { return output.Substring(output.LastIndexOf("UIRoot")); }

	[Fact]
	public void StartShowsTheMenuAndGivesTheRewardOnce() {
		// Same prefs are reused by the second Play below, so the reward toast must not print
		// again.
		string output = Play("show", "click play", "click playBtn", "wait 3");
		Assert.StartsWith("[banner Middle_Bottom]", output);
		foreach (string button in new[] { "play", "help", "rank", "rate", "wheel" }) Assert.Contains("  " + button, output);
		Assert.EndsWith("[toast + $2000]\n", output);
		Assert.DoesNotContain("toast", Play("wait 3"));
	}

	[Fact]
	public void MenuButtonsSlideInAndTheWheelTurns() {
		string output = Play("show", "wait 1", "show");
		// The first screen has play off to the side at x 1500; after one second the last screen
		// has it at x 0.
		Assert.Contains("play at (1500.0, 100.0, 0.0)", output);
		Assert.Contains("play at (0.0, 100.0, 0.0)", Screen(output));
		Assert.Contains("wheel turned -1500", Screen(output));
	}

	[Fact]
	public void BackKeyOnTheMenuQuits() {
		Assert.EndsWith("[quit]\n", Play("key Escape", "show"));
	}

	[Fact]
	public void BackKeyAndBackButtonLeaveCarSelection() {
		string[] screens = Screens(Play("click play", "key Escape", "show", "click play", "click backBtn", "show"));
		Assert.All(new[] { screens[1], screens[2] }, screen => {
			Assert.Contains("MainMenu", screen);
			Assert.DoesNotContain("SelectCarDlg", screen);
			Assert.DoesNotContain("car0", screen);
		});
	}

	[Fact]
	public void EveryButtonClicksUnlessSoundIsOff() {
		Assert.Contains("[sound click]", Play("click help"));
		// Split(...).Length - 1 counts occurrences; the run must contain exactly two click sounds.
		string output = Play("click play", "click playBtn", "call PauseDlg Show", "wait 1", "click SoundBtn", "show", "click Continue");
		Assert.Contains("SoundBtn\n            off", output);
		Assert.Equal(2, output.Split("[sound click]").Length - 1);
		// Sound off is saved in prefs, so a fresh run stays silent until SoundBtn is clicked
		// again.
		Assert.DoesNotContain("[sound click]", Play("click help"));
		Assert.Contains("[sound click]", Play("click play", "click playBtn", "call PauseDlg Show", "wait 1", "click SoundBtn", "click Continue"));
	}

	[Fact]
	public void ConfirmDialogsCloseAndTheBackKeyClosesTheTopOne() {
		string output = Play("click rate", "click cancelBtn OnBtnClick", "click rate", "click confirmBtn OnBtnClick", "show");
		// Only one piece of the split may begin with "/store", so a single store page opens: the
		// confirm, not the cancel.
		Assert.Single(output.Split("[open https://play.google.com"), s => s.StartsWith("/store"));
		Assert.DoesNotContain("RateDlg", Screen(output));
		output = Play("call QuitDlg Show", "click confirmBtn OnBtnClick", "call QuitDlg Show", "click cancelBtn OnBtnClick", "call QuitDlg Show", "key Escape", "show", "call QuitDlg Show", "click exitBtn OnBtnClick", "show");
		Assert.DoesNotContain("QuitDlg", output);
		Assert.EndsWith("[quit]\n", output);
		// The not-enough-gold dialog must close both by the back key and by its confirm button,
		// leaving car selection open.
		string[] screens = Screens(Play("click play", "click RightBtn", "click buyBtn", "key Escape", "show", "click buyBtn", "click confirmBtn OnBtnClick", "show"));
		Assert.All(new[] { screens[1], screens[2] }, screen => {
			Assert.Contains("SelectCarDlg", screen);
			Assert.DoesNotContain("NotEnoughGoldDlg", screen);
		});
	}

	[Fact]
	public void MoreGameShowsOnlyWithARealLinkAndHidesAfterOneClick() {
		Assert.DoesNotContain("MoreGame", PlayWith("https://play.google.com/store/apps/details?id=YOUR_APP_ID", "show"));
		string output = PlayWith("https://example.org/more", "show", "click MoreGame", "click help", "key Escape", "show");
		Assert.Contains("MoreGame", Screens(output)[1]);
		Assert.Contains("[open https://example.org/more]", output);
		Assert.DoesNotContain("MoreGame", Screen(output));
	}

	[Fact]
	public void CarSelectionBrowsesBuysAndKeepsTheCar() {
		// screens[1] is car3 after one LeftBtn, locked and priced $5000; screens[2] is car1 after
		// two more, bought so gold reads "0" and the lock mask is gone.
		string[] screens = Screens(Play("wait 3", "click play", "click LeftBtn", "click buyBtn", "show", "click confirmBtn OnBtnClick", "click LeftBtn", "click LeftBtn", "click buyBtn", "show"));
		Assert.Contains("car3 at", screens[1]);
		Assert.Contains("price \"$5000\"", screens[1]);
		Assert.Contains("lockMask", screens[1]);
		Assert.Contains("NotEnoughGoldDlg", screens[1]);
		Assert.Contains("car1 at", screens[2]);
		Assert.Contains("gold \"0\"", screens[2]);
		Assert.DoesNotContain("lockMask", screens[2]);
		// Starting the race prints no more screens; the next run opens on car1, the saved choice.
		Assert.DoesNotContain("UIRoot", Play("click play", "click RightBtn", "click playBtn", "show"));
		Assert.Contains("car1 at", Play("click play", "show"));
	}

	[Fact]
	public void ASavedCarThatIsLockedFallsBackToTheFirst() {
		// Keys are prefixed "Racing3D."; the saved car index is 1 while the unlock value is 5.
		File.WriteAllText(prefs, "{\"Racing3D.selectCar\":\"1\",\"Racing3D.unlockCar\":\"5\"}");
		Assert.Contains("car0 at", Play("click play", "show"));
	}

	[Fact]
	public void RatedOnlyWhenBackAfterTwentySeconds() {
		Assert.Contains("  rate", Screen(Play("click rate", "click confirmBtn OnBtnClick", "wait 5", "focus", "click help", "key Escape", "show")));
		// Leaving for 21 seconds before focus returns removes the rate button, and that is saved
		// for the next run.
		Play("click rate", "click confirmBtn OnBtnClick", "wait 21", "focus");
		Assert.DoesNotContain("  rate", Play("show"));
	}

	[Fact]
	public void RankAndHelpOpenAndGoBack() {
		File.WriteAllText(prefs, "{\"Racing3D.ranklist\":\"[{\\\"name\\\":\\\"Bob\\\",\\\"score\\\":70},{\\\"name\\\":\\\"Ann\\\",\\\"score\\\":50}]\"}");
		string[] screens = Screens(Play("click rank", "show", "key Escape", "click help", "show", "key Escape", "show"));
		Assert.Contains("list \"1. Bob 70 | 2. Ann 50\"", screens[1]);
		Assert.Contains("HelpDlg", screens[2]);
		Assert.DoesNotContain("RankDlg", screens[2]);
		Assert.Contains("MainMenu", screens[3]);
		Assert.DoesNotContain("HelpDlg", screens[3]);
	}

	[Fact]
	public void PauseSlidesInAndEachButtonLeaves() {
		string[] screens = Play("click play", "click playBtn", "call PauseDlg Show", "wait 1", "show", "click Continue", "wait 1", "show", "call PauseDlg Show", "click Restart", "wait 1", "show", "call PauseDlg Show", "click Menu", "show").Split("Popup\n");
		Assert.Contains("Continue at (0.0, 100.0, 0.0)", screens[1]);
		Assert.DoesNotContain("PauseDlg", screens[2] + screens[3]);
		Assert.Contains("MainMenu", screens[3]);
	}

	[Fact]
	public void PauseHoldsTheRaceUntilContinue() {
		// In-process runs need PLAYERPREFS and stdin set on this process itself; this is why test
		// parallelization is disabled.
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Console.SetIn(new StringReader("click play\nclick playBtn\ncall PauseDlg Show\nwait 1"));
		Host.Main();
		// Input ends before Continue, so the pause is still on.
		Assert.True(Global.m_gamePause);
		Console.SetIn(new StringReader("click play\nclick playBtn\ncall PauseDlg Show\nwait 1\nclick Continue"));
		Host.Main();
		Assert.False(Global.m_gamePause);
	}

	[Fact]
	public void GameOverSavesTheScoreUnderTheTypedName() {
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Console.SetIn(new StringReader("click play\nclick playBtn\ncall OverDlg Show\nwait 1"));
		Host.Main();
		Assert.True(((OverDlg)UnityEngine.Object.FindObjectOfType(typeof(OverDlg))).isShow());
		// screens[1] is the first game over (99, best 0), screens[2] the submit panel at x -400,
		// screens[3] after No with the panel gone, screens[4] after restart (1234, best now 99).
		string output = Play("click play", "click playBtn", "score 99", "call OverDlg Show", "wait 1", "show", "click Submit", "wait 1", "show", "click Yes", "wait 1",
			"click Submit", "click No", "wait 1", "show", "click Restart", "score 1234", "call OverDlg Show", "wait 1", "show",
			"click Submit", "type name Bob", "click Yes", "click Menu", "wait 1", "click rank", "show");
		string[] screens = output.Split("Popup\n");
		Assert.Contains("score \"99\"", screens[1]);
		Assert.Contains("best \"0\"", screens[1]);
		Assert.Contains("Panel at (-400.0, 0.0, 0.0)", screens[2]);
		Assert.DoesNotContain("SubmitScore", screens[3]);
		Assert.DoesNotContain("Panel at", screens[3]);
		Assert.Contains("score \"1234\"", screens[4]);
		Assert.Contains("best \"99\"", screens[4]);
		// Yes with no name typed stores the 99 as Player1; the typed name Bob goes with 1234.
		Assert.Contains("list \"1. Bob 1234 | 2. Player1 99\"", Screen(output));
	}

	[Fact]
	public void TheRankingKeepsTheBestTwenty() {
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		// Since 7 and 25 share no factor, i * 7 % 25 visits 0..24 once each, giving scores
		// 1000..1024; keeping twenty leaves 1024 first down to 1005 last.
		for (int i = 0; i < 25; i++) LocalDB.addScore("P" + i, i * 7 % 25 + 1000);
		Assert.Equal(20, LocalDB.rankList.Count);
		Assert.Equal(1024, LocalDB.rankList[0].score);
		Assert.Equal(1005, LocalDB.rankList[19].score);
	}
}

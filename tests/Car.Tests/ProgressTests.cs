using UnityEngine;
using Xunit;

public class ProgressTests
{
	// A run of about that many seconds that ends in a crash, skipped to the results.
	static void Run(int seconds)
	{
		Play.Do("call menu handleb retry2");
		Play.Do("wait " + seconds);
		Play.Do("hit Car Dangerous");
		Play.Do("wait 0.3");
		Play.Do("call menu phoeca");
		Play.Do("wait 1.5");
	}

	static string Row(string row) => Play.Do("show " + row + "/rank") + " " + Play.Do("show " + row + "/who") + " " + Play.Do("show " + row + "/value");

	[Fact]
	public void MissionGoalsAreSavedAndTheThirdRaisesTheLevel()
	{
		Play.Scene();
		// Level 2 with its matador goal done: nothing in the game scores standoffs.
		PlayerPrefs.SetInt("mission_lev", 2);
		PlayerPrefs.SetString("mission_do", "010");
		Play.Do("call menu handleb lang1");
		Assert.Equal("Perform a Close Call!", Play.Do("show tk1/box/en"));
		Play.Do("call menu handleb retry2");
		Play.Do("wait 2");
		Play.Do("exit trigger Dangerous");
		Play.Do("wait 1");
		Assert.Equal("110", Play.Do("prefs mission_do"));
		Assert.Equal("Perform a Close Call!", Play.Do("show Canvas2/mynotification(Clone)/en"));
		// misslev × 500 = 1000 points, scored as any pop-up: ÷ 14 × the multiplier.
		Assert.EndsWith("(1.5)</color>: Mission! +106", Play.Do("show marker/row1"));
		Play.Do("wait 20");
		Assert.Equal("3", Play.Do("prefs mission_lev"));
		Assert.Equal("000", Play.Do("prefs mission_do"));
		Assert.Equal("3", Play.Do("show LEVELind"));
		Assert.Equal("Go through a shortcut!", Play.Do("show tk1/box/en"));

		// Level 9's first goal counts the hits taken as a rock in one run.
		PlayerPrefs.SetInt("mission_lev", 9);
		PlayerPrefs.SetInt("rock_lev", 1);
		PlayerPrefs.SetInt("gas_lev", 3);
		Play.Do("call menu handleb home");
		Play.Do("wait 1");
		Play.Do("call menu handleb retry2");
		Play.Do("wait 3");
		Play.Do("press Powerup");
		Play.Do("release Powerup");
		Play.Do("call powerPan1/power31 doPow");
		for (int i = 0; i < 7; i++)
		{
			Play.Do("hit Car Dangerous");
		}
		Play.Do("wait 0.1");
		Assert.Equal("100", Play.Do("prefs mission_do"));
		// Level 10's third goal: two minutes without powers, in a run after one that used a power.
		PlayerPrefs.SetInt("mission_lev", 10);
		Run(121);
		Assert.Equal("101", Play.Do("prefs mission_do"));
		// Level 5's second goal: three doughnuts, each ultimate skid here ended by a drift.
		PlayerPrefs.SetInt("mission_lev", 5);
		PlayerPrefs.SetString("mission_do", "000");
		Play.Do("call menu handleb home");
		Play.Do("wait 1");
		Play.Do("call menu handleb retry2");
		Play.Do("wait 3");
		for (int i = 0; i < 3; i++)
		{
			Play.Do("press TurnLeft");
			Play.Do("wait 2.5");
			Play.Do("press Space");
			Play.Do("wait 0.2");
			Play.Do("release Space");
			Play.Do("release TurnLeft");
			Play.Do("wait 1");
		}
		Assert.Equal("010", Play.Do("prefs mission_do"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ReviveGoesOnWithMoreGasAndSkipShowsTheResults()
	{
		Play.Scene();
		Play.Do("call menu handleb retry2");
		Play.Do("wait 30");
		Assert.Contains("value=0.625", Play.Do("show gas"));
		Play.Do("hit Car Dangerous");
		Play.Do("wait 0.5");
		Play.Do("call menu dothelife");
		Play.Do("wait 1");
		Assert.Contains("value=0.862", Play.Do("show gas"));
		Play.Do("wait 5");
		Assert.Equal("00:36", Play.Do("show time"));
		Play.Do("hit Car Dangerous");
		Play.Do("wait 0.3");
		Play.Do("call menu phoeca");
		Assert.Contains("state=Other_in", Play.Do("show Canvas/Menu/1/Other"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AdsShowNothingAndARateAnswerClearsCanrate()
	{
		Play.Scene();
		// The rate popup comes by chance after some run; the ads before it show nothing.
		for (int i = 0; i < 40 && MNRateUsPopup.Shown == null; i++)
		{
			Run(2);
			Assert.Contains("state=Other_in", Play.Do("show Canvas/Menu/1/Other"));
		}
		Assert.Equal("(not set)", Play.Do("prefs canrate"));
		Play.Do("click Rate Game");
		Assert.Equal("0", Play.Do("prefs canrate"));
		Run(2);
		Assert.Null(MNRateUsPopup.Shown);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LeaderboardsListUploadedScoresAndSetTheRival()
	{
		Play.Scene();
		Run(10);
		// One Steam user: no rival above, so the player is first and the target is his best time.
		Assert.Equal("1. Player", Play.Do("show textnext"));
		Play.Do("call menu handleb menI3");
		Play.Do("call menu createBoard2");
		Play.Do("wait 0.2");
		Assert.Equal("Longest Time (Global)", Play.Do("show ImageLB/header/title"));
		Assert.Equal("1 Player 00:10.016", Row("L1"));
		Assert.Equal("1 Player 00:10.016", Row("L7"));
		Assert.Equal("1 Player 00:10.016", Row("L0"));
		Play.Do("call menu switLB");
		Play.Do("call menu showLB 1");
		Play.Do("wait 0.2");
		Assert.Equal("Highest Score (Friends)", Play.Do("show ImageLB/header/title"));
		Assert.Equal("1 Player 0", Row("L1"));
		Assert.StartsWith("active=False", Play.Do("show L7"));
		// The reply comes before this run's time is saved: the next run counts down the 10 s best.
		Run(2);
		Play.Do("call menu handleb retry2");
		Play.Do("wait 3");
		Assert.Equal("00:06", Play.Do("show countdown"));
		Assert.Equal("1. Player", Play.Do("show textnext"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ThePhoneBuildsCancelledFacebookLoginReturnsToTheLeaderboardsAndARunShowsThePauseButton()
	{
		// The phone build: showLB logs in to Facebook.
		Play.Scene("game", "phone");
		Play.Do("call menu handleb menI3");
		Play.Do("call menu showLB 1");
		Play.Do("wait 1");
		Assert.Contains("User cancelled login", Engine.Logs);
		Assert.StartsWith("active=True", Play.Do("show Canvas/Menu/3"));
		Assert.EndsWith("off=Image", Play.Do("show PauseButton"));
		Play.Do("call menu handleb retry2");
		Assert.DoesNotContain("off=Image", Play.Do("show PauseButton"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TutorialLessonsRunAndTheFirstFourUnlockTheFirstCar()
	{
		Play.Scene("tutorial");
		Play.Do("call menu handleTut 1");
		Assert.Equal("Close Call", Play.Do("show desc/title"));
		Assert.StartsWith("Narrowly avoid crashing", Play.Do("show desc/text"));
		Play.Do("call menu doTut");
		Play.Do("wait 0.5");
		Assert.Equal("0/3", Play.Do("show olivers"));
		Assert.Equal("Close Call", Play.Do("show textnext"));
		for (int i = 0; i < 3; i++)
		{
			Play.Do("exit trigger Dangerous");
		}
		Play.Do("wait 1");
		Assert.Equal("1", Play.Do("prefs did_tut_1"));
		Play.Do("call menu handleTut 0");
		Play.Do("call menu doTut");
		Play.Do("press TurnLeft");
		Play.Do("wait 10");
		Play.Do("release TurnLeft");
		Play.Do("wait 1");
		Assert.Equal("1", Play.Do("prefs did_tut_0"));
		Assert.Equal("(not set)", Play.Do("prefs unlockfirstcarNn"));
		// Lessons 2 and 3 count standoffs, which nothing in the game scores: finished as
		// their counters would.
		Play.Do("call tutorial fin 2");
		Play.Do("wait 1");
		Play.Do("call tutorial fin 3");
		Play.Do("wait 1");
		Assert.Equal("New Car Unlocked!", Play.Do("show Canvas2/mynotification(Clone)/en"));
		Play.Do("call menu handleb home");
		Play.Do("wait 1");
		Assert.StartsWith("1000", Play.Do("prefs myskins"));
		Assert.Empty(Engine.Errors);
	}
}

using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuFlowTests
{
	const string StartPoint = "active=True position=(-97.6, 0.0, -105.2) rotation=(-0.0, 0.0, 0.0)";
	const string Results = "Canvas/Menu/1/Other/";

	// A run from the menu, then a police car hit; the results come after the slow motion.
	static void RunAndDie()
	{
		Play.Do("call menu handleb retry2");
		Play.Do("press Space");
		Play.Do("release Space");
		Play.Do("wait 2");
		Play.Do("exit trigger Dangerous");
		Play.Do("hit Car Dangerous");
		Play.Do("wait 12");
	}

	[Fact]
	public void RunStartsFromTheMenuAndRestartsAfterAGameOver()
	{
		Play.Scene();
		Play.Do("call menu handleb retry2");
		Assert.StartsWith(StartPoint, Play.Do("show Car"));
		Assert.StartsWith("active=False", Play.Do("show Canvas"));
		// The pre-run overlay waits for a key; it brings the HUD.
		Play.Do("press Space");
		Play.Do("release Space");
		Play.Do("wait 0.1");
		Assert.DoesNotContain("scale", Play.Do("show HUD"));
		Play.Do("wait 2");
		Assert.Equal("00:02", Play.Do("show time"));
		Play.Do("hit Car Dangerous");
		Play.Do("wait 12");
		Assert.StartsWith("active=True", Play.Do("show Canvas"));
		Assert.EndsWith("scale=(0.0, 1.0, 1.0)", Play.Do("show HUD"));
		// Space at full speed after the game over starts the next run.
		Play.Do("press Space");
		Play.Do("release Space");
		Assert.StartsWith(StartPoint, Play.Do("show Car"));
		Assert.StartsWith("active=False", Play.Do("show Canvas"));
		Play.Do("wait 1");
		Assert.Equal("00:01", Play.Do("show time"));
		// A restart from the pause menu starts an unpaused run, which the next MenuP pauses.
		Play.Do("call menu handleb pause");
		Play.Do("call menu handleb retry2");
		Assert.EndsWith("state=bp1_out", Play.Do("show bluep1"));
		Play.Do("wait 2");
		Play.Do("press MenuP");
		Play.Do("release MenuP");
		Assert.EndsWith("state=bp1_in", Play.Do("show bluep1"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PauseStopsTimeAndThePowerPanelOpensAndCloses()
	{
		Play.Scene();
		// No pause in the menu.
		Play.Do("call menu handleb pause");
		Assert.EndsWith("state=(none)", Play.Do("show bluep1"));
		Play.Do("call menu handleb retry2");
		Play.Do("wait 4");
		Play.Do("call menu handleb pause");
		Assert.EndsWith("state=bp1_in", Play.Do("show bluep1"));
		Play.Do("wait 3");
		Assert.Equal("00:04", Play.Do("show time"));
		Play.Do("call menu handleb pause");
		Assert.EndsWith("state=bp1_out", Play.Do("show bluep1"));
		Play.Do("wait 2");
		Assert.Equal("00:06", Play.Do("show time"));
		Play.Do("call menu handleb power2");
		Assert.EndsWith("state=powerin2", Play.Do("show powerPan1"));
		Assert.Contains("interactable=False", Play.Do("show powerPan1/Button"));
		Play.Do("call menu handleb power2");
		Assert.EndsWith("state=powerout2", Play.Do("show powerPan1"));
		Assert.Contains("interactable=True", Play.Do("show powerPan1/Button"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BuyingAPowerUpRaisesItsLevelOnlyWithEnoughCoins()
	{
		Play.Scene();
		Play.Do("call menu handleb menI4");
		Play.Do("call menu handlest 22");
		Assert.Equal("Turret", Play.Do("show detail/en"));
		// The description is the second "en" text (show finds the first).
		Assert.Equal("Attach an automated turret.", GameObject.Find("detail").transform.GetChild(3).GetComponent<Text>().text);
		Assert.Equal("15000", Play.Do("show coB/price"));
		Assert.Contains("interactable=False", Play.Do("show coB"));
		PlayerPrefs.SetInt("coins", 20000);
		Play.Do("call menu handlest 22");
		Assert.Contains("interactable=True", Play.Do("show coB"));
		Play.Do("call menu handleb buy");
		Assert.Equal("1", Play.Do("prefs turret_lev"));
		Assert.Equal("5000", Play.Do("prefs coins"));
		Assert.Equal("5000", Play.Do("show coins"));
		// One bar lit, in the item panel and in the item list; the next level costs more.
		Assert.StartsWith("active=True", Play.Do("show detail/bars/levels/b1"));
		Assert.StartsWith("active=False", Play.Do("show detail/bars/levels/b2"));
		Assert.EndsWith("value=0.1", Play.Do("show ts_b_22/level"));
		Assert.Equal("21800", Play.Do("show coB/price"));
		// Closed and opened again, the shop shows its page and the chosen item.
		Play.Do("call menu handleb menI4");
		Play.Do("call menu handleb menI4");
		Assert.StartsWith("active=True", Play.Do("show Canvas/Menu/4"));
		Assert.Equal("Turret", Play.Do("show detail/en"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ArabicIsShownSavedAndAppliedAtTheNextStart()
	{
		Play.Scene();
		Play.Do("call menu handleb lang2");
		Assert.Equal("2", Play.Do("prefs lang"));
		Assert.Equal("(hidden) Make five police cars crash!", Play.Do("show tk12/box/en"));
		Assert.DoesNotContain("(hidden)", Play.Do("show tk12/box/ar"));
		// The game scene loaded again reads the saved language.
		Application.LoadLevel(Scenes.Game);
		Play.Do("wait 1");
		Assert.StartsWith("(hidden)", Play.Do("show tk12/box/en"));
		Assert.DoesNotContain("(hidden)", Play.Do("show tk12/box/ar"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AMenuPageShownHidesTheOthers()
	{
		Play.Scene();
		Play.Do("call menu handleb menI5");
		// Each page places the title and the two bars.
		Assert.StartsWith("active=True position=(-155.0, -19.0, 0.0) rotation=(-0.0, 0.0, 10.0)", Play.Do("show Btitle"));
		Assert.StartsWith("active=True position=(977.0, 26.0, 0.0) rotation=(-0.0, 0.0, 100.0)", Play.Do("show blue1"));
		Play.Do("call menu handleb menI3");
		Assert.StartsWith("active=True", Play.Do("show Canvas/Menu/3"));
		Assert.StartsWith("active=False", Play.Do("show Canvas/Menu/5"));
		// The back button reopens the page before.
		Play.Do("call menu pressBlack");
		Assert.StartsWith("active=False", Play.Do("show Canvas/Menu/3"));
		Assert.StartsWith("active=True", Play.Do("show Canvas/Menu/5"));
		// The store toggles and goes back to the page it was opened from.
		Play.Do("call menu handleb menI4");
		Assert.StartsWith("active=True", Play.Do("show Canvas/Menu/4"));
		Assert.StartsWith("active=False", Play.Do("show Canvas/Menu/5"));
		Play.Do("call menu handleb menI4");
		Assert.StartsWith("active=False", Play.Do("show Canvas/Menu/4"));
		Assert.StartsWith("active=True", Play.Do("show Canvas/Menu/5"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GameOverShowsTheResultsAndAddsTheCoinsOnce()
	{
		Play.Scene();
		RunAndDie();
		string score = Play.Do("show " + Results + "o_score/p");
		Assert.NotEqual("0", score);
		Assert.Equal("x1.0", Play.Do("show " + Results + "o_crash/p"));
		Assert.Equal(score, Play.Do("prefs coins"));
		Assert.Equal("00:02", Play.Do("show " + Results + "ImageTt/digmay"));
		Assert.StartsWith("2", Play.Do("prefs highScore"));
		// The unlock check ran at the start and at the end of the run.
		Assert.Equal("2", Play.Do("prefs skyline 08"));
		// Skipping again on the results screen pays nothing more.
		Play.Do("press MenuP");
		Play.Do("release MenuP");
		Play.Do("wait 3");
		Assert.Equal(score, Play.Do("prefs coins"));
		Assert.Empty(Engine.Errors);
	}
}

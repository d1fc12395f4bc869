using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
	static Button StartButton() => GameObject.Find("Button_Start").GetComponent<Button>();

	// A run from the menu that ends in a police crash; the results come about 20 s later.
	static void RunAndCrash(params string[] during)
	{
		Play.Do("call menu handleb retry2");
		Play.Do("wait 5");
		foreach (string line in during)
		{
			Play.Do(line);
		}
		Play.Do("hit Car Dangerous");
		Play.Do("wait 20");
	}

	[Fact]
	public void ALockedCarShowsItsGoalAndAnUnlockedOneCanStart()
	{
		Play.Scene();
		Assert.EndsWith("state=p4in", Play.Do("show Button_p4"));
		Assert.Equal("Finish first 4 Tutorials", Play.Do("show Button_p4/Texte"));
		Assert.EndsWith("value=0", Play.Do("show Button_p4/ss"));
		Assert.False(StartButton().interactable);
		Assert.Equal("car", GameObject.Find("Car").GetComponent<AudioSource>().clip.name);

		// Two of the four lessons saved by the tutorial: at the menu's next start the goal is half done.
		PlayerPrefs.SetInt("did_tut_0", 1);
		PlayerPrefs.SetInt("did_tut_1", 1);
		Play.Do("call menu handleb home");
		Play.Do("wait 1");
		Assert.EndsWith("value=0.5", Play.Do("show Button_p4/ss"));
		Assert.False(StartButton().interactable);

		// A car saved as unlocked: choosing it shows it unlocked.
		PlayerPrefs.SetString("myskins", "1" + new string('0', 24));
		Play.Do("call menu toggchoo 0");
		Assert.EndsWith("state=p4out", Play.Do("show Button_p4"));
		Assert.True(StartButton().interactable);
	}

	[Fact]
	public void AStatReachingItsGoalUnlocksTheCarOnceAndIncomcarUnlocksTheShownOne()
	{
		Play.Scene();
		// 499 close calls in earlier runs; car 4's goal is 500.
		PlayerPrefs.SetInt("skyline 04", 499);
		RunAndCrash("exit trigger Dangerous");
		Assert.Equal("0000100000000000000000000", Play.Do("prefs myskins"));
		Assert.Equal("2", Play.Do("prefs unlockedpp"));
		Assert.Equal("New Car Unlocked!", Play.Do("show \"mynotification(Clone)/en\""));

		RunAndCrash("exit trigger Dangerous");
		Assert.Equal("501", Play.Do("prefs \"skyline 04\""));
		Assert.Equal("2", Play.Do("prefs unlockedpp"));

		Play.Do("call menu incomcar");
		Assert.Equal("1000100000000000000000000", Play.Do("prefs myskins"));
		Assert.Equal("03/25", Play.Do("show unlohow"));
		Assert.EndsWith("state=p4out", Play.Do("show Button_p4"));
		Assert.True(StartButton().interactable);

		// Car 20's stated goal, 2000 shortcuts, unlocks it at the menu's next start.
		PlayerPrefs.SetInt("skyline 20", 2000);
		Play.Do("call menu handleb home");
		Play.Do("wait 1");
		Assert.Equal('1', Play.Do("prefs myskins")[20]);
	}

	[Fact]
	public void ThePowerStatCountsEachOfTheNinePowersAndTimeStatsAddWholeSeconds()
	{
		Play.Scene();
		// Eight powers, all but the decoy (32); the run lasts 70 s.
		RunAndCrash("call power21 doPow", "call power22 doPow", "call power23 doPow", "call power31 doPow",
			"call power33 doPow", "call power41 doPow", "call power42 doPow", "call power43 doPow", "wait 65");
		Assert.Equal("8", Play.Do("prefs \"skyline 01\""));
		Assert.Equal('0', Play.Do("prefs myskins")[1]);
		Assert.Equal("70", Play.Do("prefs \"skyline 07\""));
		Assert.Equal("70", Play.Do("prefs \"skyline 19\""));

		// The decoy makes nine: car 1 ("use all power-ups") unlocks.
		RunAndCrash("call power32 doPow", "wait 2");
		Assert.Equal("9", Play.Do("prefs \"skyline 01\""));
		Assert.Equal('1', Play.Do("prefs myskins")[1]);
		Assert.Equal("77", Play.Do("prefs \"skyline 07\""));
	}

	[Fact]
	public void BuyingAFlagPaysItsPriceAndBrowsingSkipsOwnedFlags()
	{
		Play.Scene();
		PlayerPrefs.SetInt("coins", 6000);
		Play.Do("call menu handleb menI4");
		Play.Do("call menu handlest 13");
		Image flag = GameObject.Find("flagger").GetComponent<Image>();
		// Flag 0 is owned from the start, so the first one offered is flag 1.
		Assert.Equal("flags/flags1", flag.sprite.name);
		Assert.Equal("2500", Play.Do("show detail/coB/price"));

		Play.Do("call menu handleb buy");
		Assert.Equal("3500", Play.Do("show coins"));
		Assert.Equal("11" + new string('0', 41) + "1", Play.Do("prefs myflags"));
		Assert.Equal("3", Play.Do("prefs flag_lev"));
		Assert.Equal("flags/flags2", flag.sprite.name);

		// Back from 2: flags 1, 0 and 43 are owned, so 42 is next.
		Play.Do("call menu handleFlag -1");
		Assert.Equal("flags/flags42", flag.sprite.name);

		// With every flag bought the flag tab keeps a focused button for the controller.
		PlayerPrefs.SetInt("flag_lev", 44);
		Play.Do("call menu handlest 13");
		Assert.EndsWith("selected=ts_b_11", Play.Do("show EventSystem"));
	}

	[Fact]
	public void ACoinPackIsNotPaidAndGivesNoCoins()
	{
		Play.Scene();
		Play.Do("call menu handleb menI4");
		Play.Do("call menu handleb moar");
		Play.Do("call menu inappbuy 2");
		Assert.Equal("0", Play.Do("show coins"));
		Assert.Equal("(not set)", Play.Do("prefs coins"));
	}

	[Fact]
	public void OptionsChangeQualityResolutionAndVolumes()
	{
		Play.Scene();
		Play.Do("call menu handleb menI7");
		Assert.Equal("DEFAULT", Play.Do("show Textchop1"));
		Assert.Equal("1920 x 1080", Play.Do("show Textchop2"));
		Play.Do("call menu handleop incq");
		Play.Do("call menu handleop incq");
		Assert.Equal("HIGH", Play.Do("show Textchop1"));
		Play.Do("call menu handleop decq");
		Play.Do("call menu handleop decq");
		Assert.Equal("LOW", Play.Do("show Textchop1"));
		Assert.Equal("0", Play.Do("prefs Quality_Level"));
		Play.Do("call menu handleop resd");
		Assert.Equal("1600 x 900", Play.Do("show Textchop2"));
		Play.Do("call menu handleop appl");
		Play.Do("wait 1");
		Assert.Equal(1600, Screen.width);

		// Dragging the music slider: its value changes and the slider calls ic and slidersVol2.
		Play.Do("call OPLO/Slidersfx set_value 0.3");
		Play.Do("call OPLO/Slidersfx ic 0.3");
		Play.Do("call menu slidersVol2");
		Assert.Equal("0.3", Play.Do("show Slidersfx/Text"));
		Assert.Equal("0.3", Play.Do("prefs musicVOL"));
		Assert.Equal(0.3f, SoundManager.GetVolumeMusic());
	}
}

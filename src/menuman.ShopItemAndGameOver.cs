/*
 * Runs two parts of the menu: the shop panel and the end of a run. handlest takes a shop item id j
 * and reads that item's level from PlayerPrefs. It then fills the item's texts, loads its preview
 * video, prices it and sets up the buy button. It stores the choice in ssts, selected, selst and
 * inFlag. gameOvera restores normal time, checks the mission goal, works out totmon and starts
 * gameOvera1; doMo then saves bests, uploads scores and sets achievements from totmon before
 * createBoard, and EP closes the run screen and may show an ad or a rate prompt.
 */
using UnityEngine;
using System.Collections;
using UnitySampleAssets.Vehicles.Car;
using UnitySampleAssets.ImageEffects;
using ChartboostSDK;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
using SA.Common.Pattern;
using Facebook.Unity;

public partial class menuman : MonoBehaviour {
	/// <summary>
	/// Ids 11, 12, 13, 21-23, 31-33 and 41-43 have branches below. Any other j leaves key empty and
	/// myLev 0, so the item shows as not owned at price Round(sc1[j]) * 100. j also indexes t1ar,
	/// d1ar, t1en, d1en, t1tr, d1tr, sc1 and sc2, so each needs at least j + 1 entries.
	/// </summary>
	public void handlest(int j)
	{
		ssts = j;
		SoundManager.PlaySFX("robot2");
		selected = j;
		// Every shop button is re-enabled first, so that afterwards only the chosen one is
		// disabled.
		for (int i = 0; i < st1.transform.childCount; ++i) 
		{
			st1.transform.GetChild (i).GetComponent<Button> ().enabled = true;
			st1.transform.GetChild (i).GetComponent<Button>().interactable = true;
		}
		// On tvOS or standalone the focus is cleared so it does not stay on the button about to be
		// disabled; the end of the method puts it on ts_b_11 if nothing has taken it.
		if (Application.platform == RuntimePlatform.tvOS || standalone)
		{
			myEventSystem.GetComponent<UnityEngine.EventSystems.EventSystem>().SetSelectedGameObject(null);
		}
		// Buttons are looked up by the name ts_b_ plus the id, so the scene needs such an object
		// for every j passed in, or Find returns null and this line throws.
		GameObject.Find ("ts_b_" + j.ToString ()).GetComponent<Button> ().interactable = false;
		GameObject.Find ("ts_b_" + j.ToString ()).GetComponent<Button> ().enabled = false;
		// Only item 13 shows the flags view instead of the level bars; inFlag records which view
		// is up.
		if (j != 13) {
			GameObject.Find ("sto2").transform.GetChild (0).FindChild ("flags").gameObject.SetActive (false);
			GameObject.Find ("sto2").transform.GetChild (0).FindChild ("bars").gameObject.SetActive (true);
			inFlag = false;
		}
		else {
			GameObject.Find ("sto2").transform.GetChild (0).FindChild ("flags").gameObject.SetActive (true);
			GameObject.Find ("sto2").transform.GetChild (0).FindChild ("bars").gameObject.SetActive (false);
			inFlag = true;
		}
		string key = string.Empty;
		bool haveIt = false;
		int myLev = 0;
		// Each branch sets the item's PlayerPrefs key, whether it counts as owned (haveIt) and its
		// level myLev; myLev drives both the price loop and the bar display.
		if (j == 11) {
			key = "gas_lev";
			// gas_lev is created at 1 the first time, so this item shows as owned at level 1.
			if (!PlayerPrefs.HasKey ("gas_lev")) {
				PlayerPrefs.SetInt ("gas_lev", 1);
			}
			haveIt = PlayerPrefs.GetInt (key, 0) > 0;
			haveIt = true;
			myLev = PlayerPrefs.GetInt ("gas_lev", 1);
		}
		else if (j == 12) {
			key = "fence_lev";
			// fence_lev counts as owned only when it is exactly 2; that case goes to the j == 12
			// display branch, which clears the price.
			haveIt = PlayerPrefs.GetInt (key, 0) == 2;
			myLev = PlayerPrefs.GetInt (key, 0);
		}
		else if (j == 13) {
			key = "flag_lev";
			haveIt = true;
			// flag_lev is created at 2 the first time and is compared with flaglen right after.
			if (!PlayerPrefs.HasKey ("flag_lev")) {
				PlayerPrefs.SetInt ("flag_lev", 2);
			}
			myLev = PlayerPrefs.GetInt (key);
			// When flag_lev has reached flaglen, the flag picture and buy button are hidden and
			// the method returns before any texts, video or price are set, with the focus set
			// back as at the end.
			if (flaglen == myLev) 
			{
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("flags").FindChild ("flagger").gameObject.SetActive (false);
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").gameObject.SetActive (false);
				GameObject.Find ("sto2").transform.GetChild (0).GetChild (5).GetComponent<Text> ().text = string.Empty;
				if (Application.platform == RuntimePlatform.tvOS || standalone) {
					myEventSystem.GetComponent<UnityEngine.EventSystems.EventSystem>().SetSelectedGameObject(GameObject.Find("ts_b_11").gameObject);
				}
				return;
			}
			// myflags holds one character per flag, and '1' marks a taken flag. find steps forward
			// from its current value, wrapping to 0 past flaglen - 1, until it reaches a flag not
			// marked '1'. For example, with myflags 1101 and find 0, find goes to 1 and then 2,
			// and stops at 2. The string must be at least flaglen long.
			flagunlocked = PlayerPrefs.GetString ("myflags");
			while(flagunlocked.ToCharArray() [find] == '1')
			{
				find++;
				if (find < 0) {
					find = flaglen - 1;
				}
				if (find > flaglen - 1)
				{
					find = 0;
				}
				flagunlocked = PlayerPrefs.GetString ("myflags");
			}
			// The sprite for the flag at find is loaded from Resources as flags/flags plus the
			// index.
			GameObject.Find ("sto2").transform.GetChild (0).FindChild ("flags").FindChild ("flagger").GetComponent<Image> ().sprite = Resources.Load<Sprite> ( "flags/flags" + find.ToString());
		}
		else if (j == 21) {
			key = "brain_lev";
			haveIt = PlayerPrefs.GetInt (key,0) > 0;
			myLev = PlayerPrefs.GetInt (key, 0);
		} 
		else if (j == 22) {
			key = "turret_lev";
			haveIt = PlayerPrefs.GetInt (key,0) > 0;
			myLev = PlayerPrefs.GetInt (key, 0);

		} 
		else if (j == 23) {
			key = "skull_lev";
			haveIt = PlayerPrefs.GetInt (key,0) > 0;
			myLev = PlayerPrefs.GetInt (key, 0);
		}
		else if (j == 31) {
			key = "rock_lev";
			haveIt = PlayerPrefs.GetInt (key,0) > 0;
			myLev = PlayerPrefs.GetInt (key, 0);
		}
		else if (j == 32) {
			key = "decoy_lev";
			haveIt = PlayerPrefs.GetInt (key,0) > 0;
			myLev = PlayerPrefs.GetInt (key, 0);
		}
		else if (j == 33) {
			key = "ghost_lev";
			haveIt = PlayerPrefs.GetInt (key,0) > 0;
			myLev = PlayerPrefs.GetInt (key, 0);
		}
		else if (j == 41) {
			key = "recycle_lev";
			haveIt = PlayerPrefs.GetInt (key,0) > 0;
			myLev = PlayerPrefs.GetInt (key, 0);
		}
		else if (j == 42) {
			key = "focus_lev";
			haveIt = PlayerPrefs.GetInt (key,0) > 0;
			myLev = PlayerPrefs.GetInt (key, 0);
		}
		else if (j == 43) {
			key = "snail_lev";
			haveIt = PlayerPrefs.GetInt (key,0) > 0;
			myLev = PlayerPrefs.GetInt (key, 0);
		}
		// After this call selst holds the chosen item's key; it is empty for ids with no branch
		// above.
		selst = key;
		// Children 0 to 5 take title and description pairs from the ar, en and tr arrays, in that
		// order.
		tt1.GetChild (0).GetComponent<Text> ().text = t1ar[j];
		tt1.GetChild (1).GetComponent<Text> ().text = d1ar[j];
		tt1.GetChild (2).GetComponent<Text> ().text = t1en[j];
		tt1.GetChild (3).GetComponent<Text> ().text = d1en[j];
		tt1.GetChild (4).GetComponent<Text> ().text = t1tr[j];
		tt1.GetChild (5).GetComponent<Text> ().text = d1tr[j];
		// The previous preview is unloaded before the clip named by the id under videos/buy is
		// loaded.
		p.UnLoad ();
		p.m_strFileName = "videos/buy/" + j.ToString() + ".mp4";
		p.Load ("videos/buy/" + j.ToString() + ".mp4");
		// Price is sc1[j] raised to the power sc2[j] once per owned level, then rounded and
		// multiplied by 100. For example, sc1 = 2, sc2 = 1.5 and myLev = 2 gives 2^1.5 = 2.83,
		// then 2.83^1.5 = 4.76, which rounds to 5 and costs 500. sc1 and sc2 must have an entry at
		// index j.
		float cost = sc1 [j];
		for (int i = 0; i < myLev; ++i) {
			cost = Mathf.Pow (cost, sc2 [j]);
		}
		cost = Mathf.Round( cost ) * 100f;
		// Item 11 at level 1 overrides the computed price with a fixed 1000.
		if (myLev == 1 && j == 11) {
			cost = 1000;
		}
		GameObject price = tt1.GetChild (10).GetChild (0).gameObject;
		price.GetComponent<Text> ().text = cost.ToString ();
		// setAr on the title and description gets the same ar strings, and manSet2 runs after the
		// plain text is already set.
		tt1.GetChild (0).GetComponent<setAr> ().t = t1ar [j];
		tt1.GetChild (1).GetComponent<setAr> ().t = d1ar [j];
		tt1.GetChild (0).GetComponent<setAr> ().manSet2();
		tt1.GetChild (1).GetComponent<setAr> ().manSet2();
		tt1.GetChild (6).gameObject.SetActive (true);
		price.gameObject.SetActive (true);

		// There are four display cases: not owned, the flag item, the owned fence, and every other
		// owned item, which shows level bars.
		if (!haveIt) {
			// Not owned: the buy area is shown and the level bars are hidden.
			tt1.GetChild (8).gameObject.SetActive (true);
			price.gameObject.SetActive (true);
			tt1.GetChild (8).GetChild (0).gameObject.SetActive (false);
			tt1.FindChild ("bars").GetChild (1).gameObject.SetActive (false);
			GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").gameObject.SetActive (true);
			// The price is compared with the coins in PlayerPrefs. If coins fall short, the buy
			// button is disabled and its second child is also shown, except on standalone.
			if (cost > PlayerPrefs.GetInt ("coins")) {

				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").gameObject.GetComponent<Button> ().interactable = false;
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").GetChild (0).gameObject.SetActive (true);
				if (!standalone) {
					GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").GetChild (1).gameObject.SetActive (true);
				}
			} 
			else {
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").gameObject.GetComponent<Button> ().interactable = true;
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").GetChild (0).gameObject.SetActive (true);
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").GetChild (1).gameObject.SetActive (false);
			}
		}
		else if (j == 13) {
			//flag
			tt1.GetChild (6).gameObject.SetActive (false);
			// The flag item always shows its buy button here, enabled only when the coins cover
			// the price.
			GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").gameObject.SetActive (true);
			price.gameObject.SetActive (true);
			if (cost > PlayerPrefs.GetInt ("coins")) {

				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").gameObject.GetComponent<Button> ().interactable = false;
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").GetChild (0).gameObject.SetActive (true);
				if (!standalone) {
					GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").GetChild (1).gameObject.SetActive (true);
				}
			} 
			else {
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").gameObject.GetComponent<Button> ().interactable = true;
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").GetChild (0).gameObject.SetActive (true);
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").GetChild (1).gameObject.SetActive (false);
			}
		}
		else if (j == 12) {
			// Owned fence: the buy button stays inactive and the price text is cleared.
			tt1.GetChild (8).GetChild(0).gameObject.SetActive (false);
			GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").gameObject.GetComponent<Button> ().interactable = false;
			GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").GetChild (0).gameObject.SetActive (true);
			GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").GetChild (1).gameObject.SetActive (false);
			tt1.FindChild ("bars").GetChild (1).gameObject.SetActive (false);
			price.GetComponent<Text> ().text = string.Empty;
		}
		else {
			// Owned item with levels: all bars are switched off, then lit one by one up to myLev.
			tt1.GetChild (8).gameObject.SetActive (true);
			tt1.GetChild (9).gameObject.SetActive (false);
			tt1.GetChild (8).GetChild (0).gameObject.SetActive (true);
			tt1.FindChild ("bars").GetChild (1).gameObject.SetActive (true);
			Transform bars = tt1.FindChild ("bars").GetChild (1);
			for (int i = 0; i < bars.childCount; ++i) {
				bars.GetChild (i).gameObject.SetActive (false);
			}
			// Lights one bar per owned level. myLev must not exceed the number of bar children or
			// GetChild throws.
			for (int i = 0; i < myLev; ++i) {
				bars.GetChild (i).gameObject.SetActive (true);
			}
			// At full level, where lit bars equal the number of bars, the buy button is hidden and
			// the price is cleared.
			if (myLev == bars.childCount) {
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").gameObject.SetActive (false);
				price.GetComponent<Text> ().text = string.Empty;
			} 
			else {

				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").gameObject.SetActive (true);
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").gameObject.GetComponent<Button> ().interactable = true;
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").GetChild (0).gameObject.SetActive (true);
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").GetChild (1).gameObject.SetActive (false);
			}
			// This coin check runs after the level check. A maxed item that costs more than the
			// coins gets its hidden button set inactive. An affordable item is re-shown only when
			// it is not at full level.
			if (cost > PlayerPrefs.GetInt ("coins")) {

				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").gameObject.GetComponent<Button> ().interactable = false;
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").GetChild (0).gameObject.SetActive (true);
				if (!standalone) {
					GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").GetChild (1).gameObject.SetActive (true);
				}
			} 
			else if (myLev != bars.childCount) {
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").gameObject.SetActive (true);
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").gameObject.GetComponent<Button> ().interactable = true;
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").GetChild (0).gameObject.SetActive (true);
				GameObject.Find ("sto2").transform.GetChild (0).FindChild ("coB").GetChild (1).gameObject.SetActive (false);
			}
		}

		// On tvOS or standalone, focus goes to ts_b_11 when no control holds it, so navigation
		// without touch still has a starting point.
		if (Application.platform == RuntimePlatform.tvOS || standalone) {
			if (myEventSystem.GetComponent<UnityEngine.EventSystems.EventSystem>().currentSelectedGameObject == null) {
				myEventSystem.GetComponent<UnityEngine.EventSystems.EventSystem>().SetSelectedGameObject(GameObject.Find("ts_b_11").gameObject);
			}
		}
	}
	/// <summary>
	/// Turns off the main camera's Blur outside VR. If inpow is set, it clears inpow, plays
	/// powerout2 on powerPan1 and makes both panels' buttons interactable again.
	/// </summary>
	public void cancelP()
	{
		if (!isVR) {
			Camera.main.GetComponent<Blur> ().enabled = false;
		}
		if (inpow)
		{
			inpow=false;
			powerPan1.GetComponent<Animator>().Play("powerout2");
			powerPan2.transform.FindChild("Button").GetComponent<Button>().interactable = true;
			powerPan1.transform.FindChild("Button").GetComponent<Button>().interactable = true;
		}
	}
	void playReward4()
	{
		SoundManager.PlaySFX ("Reward 4");
	}
	/// <summary>
	/// Plays Reward 3 now and Reward 4 half a second later.
	/// </summary>
	void playRewards()
	{
		SoundManager.PlaySFX ("Reward 3");
		// Invoke calls playReward4 by name, so renaming it silently drops the second sound.
		Invoke ("playReward4", 0.5f);
	}
	void bb55()
	{

	}
	/// <summary>
	/// Called when a run ends. It zeroes SteamMan.bb, calls SteamMan.nextman, restores normal time
	/// and checks the mission goal. It then computes totmon, disables the in-run buttons and starts
	/// gameOvera1, yielding once after that start.
	/// </summary>
	public IEnumerator gameOvera()
	{
		SteamMan.bb = 0;
		SteamMan.nextman();
		this.gameObject.SetActive (true);
		Time.timeScale = 1f;
		// At normal speed the physics step is 1 / 50 = 0.02 seconds.
		Time.fixedDeltaTime = Time.timeScale / 50f;
		mscore = myP.mypoints;
		crashM = coll2.diffAngles;
		// crashm is 1 plus one tenth for each 2000 of diffAngles, rounded to the nearest step. For
		// example, crashM 3240 gives 3240 / 200 = 16.2, which rounds to 16, then 16 / 10 = 1.6,
		// and adding 1 gives 2.6.
		crashm = Mathf.Round (crashM / 200f) / 10f + 1;
		// Each listed mission level has one goal, either a score in mscore or a multiplier in
		// crashm. finmiss(2) runs when that goal is met and missdo3 is still false. Levels without
		// a branch have no goal checked here.
		if (misslev == 3) {
			if (mscore >= 1000 && !missdo3) {
				finmiss (2);
			}
		} else if (misslev == 5) {
			if (crashm >= 1.3f && !missdo3) {
				finmiss (2);
			}
		} else if (misslev == 7) {
			if (mscore >= 2000 && !missdo3) {
				finmiss (2);
			}
		} else if (misslev == 8) {
			if (crashm >= 1.4f && !missdo3) {
				finmiss (2);
			}
		} else if (misslev == 11) {
			if (crashm >= 1.5f && !missdo3) {
				finmiss (2);
			}
		} else if (misslev == 12) {
			if (mscore >= 5000 && !missdo3) {
				finmiss (2);
			}
		} else if (misslev == 14) {
			if (mscore >= 10000 && !missdo3) {
				finmiss (2);
			}
		} else if (misslev == 17) {
			if (crashm >= 1.6f && !missdo3) {
				finmiss (2);
			}
		} else if (misslev > 17 && mscore >= Mathf.Round(10*(10000 + 1000 * (misslev - 17))) && !missdo3) {
			finmiss (2);
		}
		// An escaped run gets a multiplier of 2. This is set after the mission check, so that
		// check used the crash-based value.
		if (myMan.escaped) {
			crashm = 2f;
		}
		// totmon is the score times the multiplier, rounded: 1500 points at 2.6 give 3900.
		totmon = (int)Mathf.Round (mscore * crashm);
		// The skip, heart and shot buttons are disabled for the game-over screen, and the sound
		// pitch is reset to 1.
		skipb.enabled = false;
		heartb.enabled = false;
		shotb.enabled = false;
		SoundManager.SetPitch (1f);
		StartCoroutine (gameOvera1 ());
		yield return true;
	}
	/// <summary>
	/// Needs totmon already set by gameOvera. It sends the run time in milliseconds, totmon, zombs,
	/// a fixed 1 and the summed escapes to SteamMan.UploadScore in slots 0 to 4. It sets
	/// achievements only when SteamMan.isOculus is false, then calls createBoard.
	/// </summary>
	public void doMo()
	{
		overts = FindObjectOfType<timesc>().t.TotalMilliseconds;
		// A new best time is saved as highScore. When signed in to Facebook, the score is posted
		// and the app scores are requested, with GotScores as the callback.
		if (overts > PlayerPrefs.GetFloat ("highScore", 0f)) {
			PlayerPrefs.SetFloat ("highScore", (float)overts);
			if (FB.IsLoggedIn) {
				PostScore (null);
				FB.API ("/app/scores?fields=score,user", HttpMethod.GET, GotScores);
			}
		}
		SteamMan.UploadScore ((int)overts, 0);
		int total = totmon;
		// LB_score2 keeps the best totmon, but the upload below runs on every call.
		if (total > PlayerPrefs.GetInt ("LB_score2", 0)) {
			PlayerPrefs.SetInt ("LB_score2", total);
		}
		SteamMan.UploadScore (total, 1);
		SteamMan.UploadScore (PlayerPrefs.GetInt ("zombs"), 2);
		SteamMan.UploadScore (1, 3);
		bool achieved;
		if (!SteamMan.isOculus) {
			// Each achievement is read first and set only if not yet earned.
			if (myMan.curlev > 1) {
				Steamworks.SteamUserStats.GetAchievement ("NEW_ACHIEVEMENT_1_0", out achieved);
				if (!achieved) {
					Steamworks.SteamUserStats.SetAchievement ("NEW_ACHIEVEMENT_1_0");
				}
			}
			if (myMan.curlev > 2) {
				Steamworks.SteamUserStats.GetAchievement ("NEW_ACHIEVEMENT_1_1", out achieved);
				if (!achieved) {
					Steamworks.SteamUserStats.SetAchievement ("NEW_ACHIEVEMENT_1_1");
				}
			}
			if (myMan.escaped) {
				Steamworks.SteamUserStats.GetAchievement ("NEW_ACHIEVEMENT_1_2", out achieved);
				if (!achieved) {
					Steamworks.SteamUserStats.SetAchievement ("NEW_ACHIEVEMENT_1_2");
				}
			}
			int tutsDone=0;
			// NEW_ACHIEVEMENT_1_11 needs all twelve flags did_tut_0 to did_tut_11 equal to 1.
			for (int i = 0; i < 12; ++i) {
				if (PlayerPrefs.GetInt ("did_tut_" + i.ToString(),0) == 1) {
					tutsDone++;
				}
			}
			if (tutsDone == 12) {
				Steamworks.SteamUserStats.GetAchievement ("NEW_ACHIEVEMENT_1_11", out achieved);
				if (!achieved) {
					Steamworks.SteamUserStats.SetAchievement ("NEW_ACHIEVEMENT_1_11");
				}
			}
		}
		int escapes = 0;
		// escapes is the sum of escaped_0 to escaped_(skinlen - 1), and NEW_ACHIEVEMENT_1_3 needs
		// that sum to equal skinlen exactly.
		for (int i = 0; i < skinlen; ++i) {
			escapes += PlayerPrefs.GetInt ("escaped_" + i.ToString(),0);
		}
		SteamMan.UploadScore (escapes, 4);
		if (!SteamMan.isOculus) {
			if (escapes == skinlen) {
				Steamworks.SteamUserStats.GetAchievement ("NEW_ACHIEVEMENT_1_3", out achieved);
				if (!achieved) {
					Steamworks.SteamUserStats.SetAchievement ("NEW_ACHIEVEMENT_1_3");
				}
			}
			if (PlayerPrefs.GetInt ("unlockedpp", 1) > 1) {
				Steamworks.SteamUserStats.GetAchievement ("NEW_ACHIEVEMENT_1_4", out achieved);
				if (!achieved) {
					Steamworks.SteamUserStats.SetAchievement ("NEW_ACHIEVEMENT_1_4");
				}
			}
			if (PlayerPrefs.GetInt ("unlockedpp", 1) >= skinlen) {
				Steamworks.SteamUserStats.GetAchievement ("NEW_ACHIEVEMENT_1_5", out achieved);
				if (!achieved) {
					Steamworks.SteamUserStats.SetAchievement ("NEW_ACHIEVEMENT_1_5");
				}
			}
			if (PlayerPrefs.GetInt ("mission_lev", 1) > 17) {
				Steamworks.SteamUserStats.GetAchievement ("NEW_ACHIEVEMENT_1_6", out achieved);
				if (!achieved) {
					Steamworks.SteamUserStats.SetAchievement ("NEW_ACHIEVEMENT_1_6");
				}
			}
			// overts is in milliseconds, so these thresholds are 60 and 300 seconds.
			if (overts > 60000) {
				Steamworks.SteamUserStats.GetAchievement ("NEW_ACHIEVEMENT_1_7", out achieved);
				if (!achieved) {
					Steamworks.SteamUserStats.SetAchievement ("NEW_ACHIEVEMENT_1_7");
				}
			}
			if (overts > 300000) {
				Steamworks.SteamUserStats.GetAchievement ("NEW_ACHIEVEMENT_1_8", out achieved);
				if (!achieved) {
					Steamworks.SteamUserStats.SetAchievement ("NEW_ACHIEVEMENT_1_8");
				}
			}
			if (totmon > 100000) {
				Steamworks.SteamUserStats.GetAchievement ("NEW_ACHIEVEMENT_1_9", out achieved);
				if (!achieved) {
					Steamworks.SteamUserStats.SetAchievement ("NEW_ACHIEVEMENT_1_9");
				}
			}
			// The count runs through NEW_ACHIEVEMENT_1_0 to 1_9 and stops at the first one not
			// held, then adds 1_11. It reaches 11 only when all eleven are held, which unlocks
			// 1_10.
			int earned = 0;
			for (int i = 0; i < 10; ++i) {
				Steamworks.SteamUserStats.GetAchievement ("NEW_ACHIEVEMENT_1_" + i.ToString (), out achieved);
				if (achieved) {
					earned++;
				} else {
					break;
				}
			}
			Steamworks.SteamUserStats.GetAchievement ("NEW_ACHIEVEMENT_1_11", out achieved);
			if (achieved) {
				earned++;
			}
			if (earned == 11) {
				Steamworks.SteamUserStats.GetAchievement ("NEW_ACHIEVEMENT_1_10", out achieved);
				if (!achieved) {
					Steamworks.SteamUserStats.SetAchievement ("NEW_ACHIEVEMENT_1_10");
				}
			}
			// StoreStats sends the achievement changes made above.
			Steamworks.SteamUserStats.StoreStats ();
		}
		createBoard ();
	}
	/// <summary>
	/// Plays circ_in, hides the recording marks, sets earlyesc to 0 and stops any iOS ReplayKit
	/// recording. When bought_ad is 0 it may show an interstitial or a rate prompt; otherwise only
	/// the rate prompt is possible. It then re-enables the retry button.
	/// </summary>
	void EP()
	{

		MenuM.FindChild ("bottom").FindChild ("Image1").GetComponent<Animator>().Play ("circ_in");
		redrec.SetActive(false);
		PlayerPrefs.SetInt ("earlyesc", 0);
		if (!isTut && GameObject.Find ("camrec2")) {
			GameObject.Find ("camrec2").GetComponent<Image> ().enabled = false;
		}
		// On iPhone, a disabled image on camrec1 is taken to mean a recording is running. The
		// image is shown again and ReplayKit recording is stopped.
		if (Application.platform == RuntimePlatform.IPhonePlayer && !GameObject.Find ("camrec1").GetComponent<Image> ().enabled) {
			GameObject.Find ("camrec1").GetComponent<Image> ().enabled = true;
			Singleton<ISN_ReplayKit>.Instance.StopRecording ();
			redrec.SetActive(false);
			GameObject.Find ("camrec2").GetComponent<Image> ().enabled = true;
		}

		if (PlayerPrefs.GetInt ("bought_ad", 0) == 0) {


			// Each Random.Range call is a fresh draw, so the chances chain. A Google interstitial
			// has 35%, Chartboost has 0.65 * 0.35 ≈ 22.75%, and the rate prompt has 0.4225 * 0.25
			// ≈ 10.6%, the last only while canrate is 1.
			if (Random.Range (0f, 1f) <= 0.35f) {
				print ("SHAD");
				// The next interstitial is loaded right after one is shown.
				GoogleMobileAd.ShowInterstitialAd ();
				GoogleMobileAd.LoadInterstitialAd ();
			} else if (Random.Range (0f, 1f) <= 0.35f) {
				// Chartboost shows only when an interstitial is already cached, then caches
				// another.
				if (Chartboost.hasInterstitial (CBLocation.Default)) {
					Chartboost.showInterstitial (CBLocation.Default);
					Chartboost.cacheInterstitial (CBLocation.Default);
				}
			}
		else if (Random.Range (0f, 1f) <= 0.25f && PlayerPrefs.GetInt("canrate",1) == 1) {
				// The prompt language follows isEnglish, then isTurkish, and uses the third set of
				// strings otherwise.
				MNRateUsPopup alert;
				if (isEnglish) {
					alert = new MNRateUsPopup("Like this game?", "Please rate to support future updates!", "Rate Game", "No Thanks", "Later");
				}
				else if (isTurkish) {
					alert = new MNRateUsPopup("Oyunumuzu sevdin mi?", "Lütfen bize oy ver ve kendimizi daha da geliştirelim!", "Oy Ver", "Hayır, Teşekkürler", "Sonra");
				}
				else {
					string titl = "ﻫﻞ ﺃﻋﺠﺒﺘﻚ ﺍﻟﻠﻌﺒﺔ؟";
					string mesg = "ﻳﺮﺟﻰ ﺍﻟﺘﻘﻴﻴﻢ ﻟﻤﺴﺎﻋﺪﺗﻨﺎ!";
					string yes = "ﻗﻴﻢ";
					string nyes = "ﻻﺣﻘﺎ";
					string no = "ﻻ ﺃﺭﻳﺪ";
					alert = new MNRateUsPopup(titl, mesg, yes, no, nyes);
				}
				alert.SetAppleId("YOUR_APPLE_APP_ID");
				// Rating or declining sets canrate to 0, which stops the prompt from being offered
				// again. The third button has no listener here, so it leaves canrate at 1.
				alert.AddRateUsListener(new MNPopup.MNPopupAction(() =>
					{
						PlayerPrefs.SetInt("canrate",0);
						Application.OpenURL("itms-apps://itunes.apple.com/app/id"+"YOUR_APPLE_APP_ID" + "?mt=8");
					}));
				alert.AddDeclineListener(new MNPopup.MNPopupAction(() =>
					{
						PlayerPrefs.SetInt("canrate",0);
					}));
				alert.Show();
			}
		}
		else if (Random.Range (0f, 1f) <= 0.65f && PlayerPrefs.GetInt("canrate",1) == 1) {
			MNRateUsPopup alert;
			if (isEnglish) {
				alert = new MNRateUsPopup("Like this game?", "Please rate to support future updates!", "Rate Game", "No Thanks", "Later");
			}
			else if (isTurkish) {
				alert = new MNRateUsPopup("Oyunumuzu sevdin mi?", "Lütfen bize oy ver ve kendimizi daha da geliştirelim!", "Oy Ver", "Hayır, Teşekkürler", "Sonra");
			}
			else {
				string titl = "ﻫﻞ ﺃﻋﺠﺒﺘﻚ ﺍﻟﻠﻌﺒﺔ؟";
				string mesg = "ﻳﺮﺟﻰ ﺍﻟﺘﻘﻴﻴﻢ ﻟﻤﺴﺎﻋﺪﺗﻨﺎ!";
				string yes = "ﻗﻴﻢ";
				string nyes = "ﻻﺣﻘﺎ";
				string no = "ﻻ ﺃﺭﻳﺪ";
				alert = new MNRateUsPopup(titl, mesg, yes, no, nyes);
			}
			alert.SetAppleId("YOUR_APPLE_APP_ID");
			alert.AddRateUsListener(new MNPopup.MNPopupAction(() =>
				{
					PlayerPrefs.SetInt("canrate",0);
					Application.OpenURL("itms-apps://itunes.apple.com/app/id"+"YOUR_APPLE_APP_ID" + "?mt=8");
				}));
			alert.AddDeclineListener(new MNPopup.MNPopupAction(() =>
				{
					PlayerPrefs.SetInt("canrate",0);
				}));
			alert.Show();
		}
		// Retry is enabled last, after any ad or prompt has been started.
		oth.FindChild ("Button_Retry").GetComponent<Button> ().enabled = true;
	}
}

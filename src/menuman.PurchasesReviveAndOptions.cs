/*
 * Grants unlocks and coins, restores play after a game over, drives the graphics options panel and
 * tutorial screens, and marks upgrades the player can afford. Persistent state lives in
 * PlayerPrefs: "myskins" holds one character per skin, "coins" the balance, and keys ending in
 * "_lev" hold upgrade levels; these methods read and rewrite them in place. The options panel
 * relies on doop running first, because it sets opind2, which handleop's "resd", "resu" and "appl"
 * commands then move and apply. The restore path resets the player, AI cars, time scale, camera
 * and UI in turn, then restarts the music for the current level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using UnitySampleAssets.Vehicles.Car;
using UnitySampleAssets.ImageEffects;
using UnityEngine.EventSystems;
using ArabicSupport;
using Facebook.Unity;

using DG.Tweening;

public partial class menuman : MonoBehaviour
{

	public void incomcar ()
	{

		// Rebuilds "myskins" as skinlen characters, keeping every existing '1' and setting the one
		// at ind2; for example "1000" with ind2 = 2 and skinlen = 4 becomes "1010". The stored
		// string must have at least skinlen characters or the index throws.
		string its = string.Empty;
		string mstrs = PlayerPrefs.GetString ("myskins");
		for (int z = 0; z < skinlen; z++) {
			if (mstrs.ToCharArray () [z] == '1' || z == ind2) {
				its += "1";
			} else {
				its += "0";
			}
		}
		PlayerPrefs.SetString ("myskins", its);
		// ind2 is padded to two digits, so ind2 = 5 sets "didaccomplish05".
		PlayerPrefs.SetInt ("didaccomplish" + ind2.ToString ("00"), 1);
		// Both counters default to 1, so the first unlock stores 2.
		PlayerPrefs.SetInt ("skyline 24", PlayerPrefs.GetInt ("skyline 24", 1) + 1);
		PlayerPrefs.SetInt ("unlockedpp", PlayerPrefs.GetInt ("unlockedpp", 1) + 1);
		// Shows unlocked over total as two-digit numbers, for example 3 and 12 give "03/12".
		GameObject.Find ("unlohow").GetComponent<Text> ().text = PlayerPrefs.GetInt ("unlockedpp", 1).ToString ("00") + "/" + skinlen.ToString ("00");

		GameObject.Find ("Button_p4").GetComponent<Animator> ().Play ("p4out");
		isun = false;
		GameObject.Find ("Button_Start").GetComponent<Button> ().interactable = true;
		if (GameObject.Find ("Car").transform.GetChild (0).GetChild (1).GetComponent <Renderer> ()) {
			GameObject.Find ("Car").transform.GetChild (0).GetChild (1).GetComponent <Renderer> ().material.shader = Shader.Find ("Mobile/Diffuse");
		}
		if (GameObject.Find ("Car").transform.GetChild (0).GetChild (1).childCount > 0) {
			// GetComponentsInChildren includes the object's own renderer, so this pass covers it
			// again along with every child renderer not tagged "leave".
			foreach (Renderer tmprenderer in GameObject.Find ("Car").transform.GetChild (0).GetChild (1).GetComponentsInChildren<Renderer>()) {
				if (!tmprenderer.CompareTag ("leave")) {
					tmprenderer.material.shader = Shader.Find ("Mobile/Diffuse");
				}
			}
		}
		// Makes the newly unlocked skin the current car.
		PlayerPrefs.SetInt ("mycar", ind2);

		myMan.w1 ();

	}


	public void incmon1 ()
	{
		// Each coin method adds a fixed amount to "coins" and then has every moneysc2 in mymonz
		// redraw its display.
		int adder1 = 50000;
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins", 0) + adder1);
		foreach (moneysc2 moneysc3 in mymonz) {
			moneysc3.xUpdate ();
		}
	}

	public void incmon2 ()
	{
		int adder1 = 250000;
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins", 0) + adder1);

		foreach (moneysc2 moneysc3 in mymonz) {
			moneysc3.xUpdate ();
		}
	}

	public void incmon3 ()
	{
		int adder1 = 1000000;
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins", 0) + adder1);
		foreach (moneysc2 moneysc3 in mymonz) {
			moneysc3.xUpdate ();
		}
		;
	}

	public void incmon4 ()
	{
		int adder1 = 10000000;
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins", 0) + adder1);
		foreach (moneysc2 moneysc3 in mymonz) {
			moneysc3.xUpdate ();
		}
	}

	public void doubleadder ()
	{
	}

	public void dothelife2 ()
	{
		print ("DFG");

	}

	public void dothelife ()
	{
		// Adds a quarter of the gas gauge; Image.fillAmount is clamped to 0..1, so a tank at 0.9
		// ends at 1.
		myMan.gasTank.fillAmount += 0.25f;
		PlayerPrefs.SetInt ("timeforad", 1);
		Invoke ("CAA", 0.1f);
		
		GameObject.Find ("tohide").GetComponent<RectTransform> ().localScale = Vector3.one;
		GameObject.Find ("bg_gp").GetComponent<RectTransform> ().localScale = Vector3.one;
		
		// Stops any pending reward call before the run is reset.
		CancelInvoke ("playReward4");
		
		myFollow.doere ();
		Transform myplay = GameObject.FindGameObjectWithTag ("Player").transform;
		
		myplay.GetComponent<AudioSource> ().enabled = true;
		// Every component on the player with a Reset method receives this message.
		myplay.SendMessage ("Reset");
		CancelInvoke ("slowmo");
		CancelInvoke ("fastmo");
		
		if (!standalone) {
			GameObject.Find ("PauseButton").GetComponent<Image> ().enabled = true;
		}
		
		skipb.enabled = false;
		shotb.enabled = false;
		heartb.enabled = false;
		
		coll2.doOnce = true;
		myplay.GetComponent<player_collision2> ().did1 = false;
		myplay.GetComponent<player_collision2> ().did2 = false;
		// Puts the player back at a fixed spawn point with no rotation.
		myplay.position = new Vector3 (-97.6f, 0f, -105.2f);
		myplay.rotation = Quaternion.identity;
		
		
		CarAIControl[] cars = GameObject.FindObjectsOfType<CarAIControl> ();
		
		// Respawns only the AI cars whose navigation agent is disabled; cars with an active agent
		// are left alone.
		foreach (CarAIControl car in cars) {
			if (!car.agent.enabled) {
				car.OnSpawned ();
			}
		}
		
		
		GameObject.FindObjectOfType<CarController> ().setch ();
		GameObject.FindObjectOfType<CarController> ().OnEnable ();
		myplay.FindChild ("burning").gameObject.SetActive (false);
		
		Time.timeScale = 1f;
		// Keeps 50 physics steps per game second: at timeScale 1 this gives 0.02.
		Time.fixedDeltaTime = Time.timeScale / 50;
		Camera.main.GetComponent<Blur> ().enabled = false;
		myplay.GetComponent<CarController> ().didHit = false;
		myMan.didStart = true;
		myMan.gameOver = false;
		myplay.GetComponent<Rigidbody> ().mass = 1f;
		myMan.isRock = false;
		mybutts.localScale = Vector3.zero;
		myMan.w1 ();
		myMan.w2 ();
		
		foreach (powerButt power in powerz) {
			
			power.ss1 ();
		}
		
		
		

		// The field-of-view tween runs over one second and is not applied in VR.
		if (!isVR) {
			Camera.main.DOFieldOfView (60f, 1f);
		}
		
		myplay.GetComponent<AudioSource> ().enabled = true;
		Canv1.SetActive (false);
		myMan.CancelInvoke ("myover");
		coll2.skip2 ();
		myMan.canceller ();
		// These cancels run again after the calls above, so any slow-motion or EP call scheduled
		// meanwhile is dropped as well.
		CancelInvoke ("EP");
		CancelInvoke ("slowmo");
		CancelInvoke ("fastmo");


        // Picks the music by level: 1 plays s3, 2 plays s4, 3 plays s5; any other level starts
        // nothing.
        if (curlev == 1)
        {
            SoundManager.Play(s3, true);
        }
        if (curlev == 2)
        {
            SoundManager.Play(s4, true);
        }
        if (curlev == 3)
        {
			SoundManager.Play(s5, true);
            
        }
	}

	public void setflag ()
	{
		
		// The tutorial always uses flag 0, whatever was saved.
		ind1 = PlayerPrefs.GetInt ("myflag", 0);
		
		if (isTut) {
			ind1 = 0;
		}
		// Only the first child named flagPlane is set up; the loop stops after it.
		foreach (var child in GameObject.FindGameObjectWithTag("Player").GetComponentsInChildren<Transform>()) {
			if (child.name == "flagPlane") {
				flagmat = child.GetComponent<Renderer> ().material;
				
				child.GetComponent<Renderer> ().castShadows = false;
				child.transform.parent.GetComponent<Renderer> ().castShadows = false;
				child.GetComponent<Renderer> ().enabled = true;
				// Any index below flaglen - 1 loads "flags/flags" plus the index, so 3 loads
				// "flags/flags3"; the last index hides the flag instead.
				if (ind1 < flaglen - 1) {
					flagmat.mainTexture = Resources.Load ("flags/flags" + ind1.ToString ()) as Texture;
				} else {
					child.GetComponent<Renderer> ().enabled = false;
				}
				break;
			}
		}
		
		
		// The menu preview copies the texture from the player's flag, so it follows the player
		// setup above and is hidden in the same case.
		if (GameObject.Find ("flagmaind")) {
			
			GameObject.Find ("flagmaind").transform.parent.GetComponent<Image> ().enabled = true;
			if (ind1 < flaglen - 1) {
				GameObject.Find ("flagmaind").GetComponent<RawImage> ().texture = flagmat.mainTexture;
			} else {
				GameObject.Find ("flagmaind").transform.parent.GetComponent<Image> ().enabled = false;
				
			}
		}
	}

	public void phoeca ()
	{
		// Clears checkp before coll2 skips.
		checkp = false;
		coll2.skip ();
	}

	void showMissions ()
	{
		tk1ani.speed = 0.5f;
		tk2ani.speed = 0.5f;
		tk3ani.speed = 0.5f;
		// Layer -1 with normalized time 0 restarts each mission animation from its start, at the
		// half speed set above.
		tk1ani.Play ("missionenter", -1, 0f);
		tk2ani.Play ("missionenter2", -1, 0f);
		tk3ani.Play ("missionenter3", -1, 0f);
		
	}

public void doTut ()
 {
		
		SoundManager.Play(s3, true);
		
		// Cancels any further scheduled doTut call so the tutorial exit runs once.
		CancelInvoke ("doTut");
		
		
		inTut = false;
		if (!isTut) {
			print("TT");
			Invoke("showMissions",0.1f);
		}
		
		if (noiser && noiser.isPlaying) {
			
			SoundManager.StopSFXObject(noiser);
		}
		
		// Outside the tutorial SS is delayed 0.05 s, just before the missions appear at 0.1 s;
		// inside the tutorial it runs at once.
		if (!isTut) {
			
			Invoke ("SS", 0.05f);
			
		} else {
			
			SS ();
		}

		if (!isTut) {
			
			fa = GameObject.Find ("indGas").GetComponentsInChildren<Transform> ();
			
			
			foreach (var child in fa) {
				if (child.GetComponent<Text> ()) {
					
					// Fades each text or image under indGas to clear over 0.25 s, ignoring time
					// scale, and stops any animator on it.
					child.GetComponent<Text> ().CrossFadeAlpha (0f, 0.25f, true);
				} else if (child.GetComponent<Image> ()) {
					
					child.GetComponent<Image> ().CrossFadeAlpha (0f, 0.25f, true);
				}
				if (child.GetComponent<Animator> ()) {
					child.GetComponent<Animator> ().enabled = false;
				}
				
			}
		}
		
	}
	
	void  doop ()
	{
		GameObject.Find ("Textchop1").GetComponent<Text> ().font = eFont;
		GameObject.Find ("Textchop1").GetComponent<Text> ().fontSize = 32;
		// English and Turkish labels use eFont at size 32; Arabic switches to arabFont at size 28.
		// Each label array needs an entry for every quality level.
		if (isEnglish) {
			GameObject.Find ("Textchop1").GetComponent<Text> ().text = opst1 [QualitySettings.GetQualityLevel ()];
		}
		if (isArabic) {
			GameObject.Find ("Textchop1").GetComponent<Text> ().text = opst1ar [QualitySettings.GetQualityLevel ()];
			GameObject.Find ("Textchop1").GetComponent<Text> ().font = arabFont;
			GameObject.Find ("Textchop1").GetComponent<Text> ().fontSize = 28;
		}
		if (isTurkish) {
			GameObject.Find ("Textchop1").GetComponent<Text> ().text = opst1tr [QualitySettings.GetQualityLevel ()];
		}
		
		// Searches opst2 for the current screen size; with no match opind2 ends on the last entry,
		// for example 3 for four entries. An empty opst2 leaves -1, which the next line cannot
		// index.
		opind2 = -1;
		foreach (Resolution ress in opst2) {
			opind2++;
			
			if (ress.width == Screen.width && ress.height == Screen.height) {
				break;
				
			}
			
		}
		GameObject.Find ("Textchop2").GetComponent<Text> ().text = opst2 [opind2].width.ToString () + " x " + opst2 [opind2].height.ToString ();
		// The toggle is on when the game is windowed, the opposite of Screen.fullScreen.
		GameObject.Find ("FST").GetComponent<Toggle> ().isOn = !Screen.fullScreen;
	}

	/// <summary>
	/// Handles string commands from the options buttons; any other string does nothing.
	/// </summary>
	public void handleop (string t)
	{
		if (t == "incq") {
			// Passing true applies costly changes such as antialiasing immediately; the new level
			// is saved under "Quality_Level".
			QualitySettings.IncreaseLevel (true);
			GameObject.Find ("Textchop1").GetComponent<Text> ().font = eFont;
			GameObject.Find ("Textchop1").GetComponent<Text> ().fontSize = 32;
			if (isEnglish) {
				GameObject.Find ("Textchop1").GetComponent<Text> ().text = opst1 [QualitySettings.GetQualityLevel ()];
			}
			if (isArabic) {
				GameObject.Find ("Textchop1").GetComponent<Text> ().text = opst1ar [QualitySettings.GetQualityLevel ()];
				GameObject.Find ("Textchop1").GetComponent<Text> ().font = arabFont;
				GameObject.Find ("Textchop1").GetComponent<Text> ().fontSize = 28;
			}
			if (isTurkish) {
				GameObject.Find ("Textchop1").GetComponent<Text> ().text = opst1tr [QualitySettings.GetQualityLevel ()];
			}
			PlayerPrefs.SetInt ("Quality_Level", QualitySettings.GetQualityLevel ());
			Screen.SetResolution (screenw, screenh, true);
			
		}
		if (t == "decq") {
			QualitySettings.DecreaseLevel (true);
			GameObject.Find ("Textchop1").GetComponent<Text> ().font = eFont;
			GameObject.Find ("Textchop1").GetComponent<Text> ().fontSize = 32;
			if (isEnglish) {
				GameObject.Find ("Textchop1").GetComponent<Text> ().text = opst1 [QualitySettings.GetQualityLevel ()];
			}
			if (isArabic) {
				GameObject.Find ("Textchop1").GetComponent<Text> ().text = opst1ar [QualitySettings.GetQualityLevel ()];
				GameObject.Find ("Textchop1").GetComponent<Text> ().font = arabFont;
				GameObject.Find ("Textchop1").GetComponent<Text> ().fontSize = 28;
			}
			if (isTurkish) {
				GameObject.Find ("Textchop1").GetComponent<Text> ().text = opst1tr [QualitySettings.GetQualityLevel ()];
			}
			PlayerPrefs.SetInt ("Quality_Level", QualitySettings.GetQualityLevel ());
			
			// Dropping to level 0 halves the resolution, for example 1920 x 1080 becomes 960 x
			// 540.
			if (QualitySettings.GetQualityLevel () == 0) {
				
				Screen.SetResolution (screenw / 2, screenh / 2, true);
				
			}
		}
		if (t == "resd") {
			
			// Stepping the resolution only moves opind2 within 0..opst2.Length - 1 and updates the
			// label; nothing changes on screen until "appl".
			if (opind2 > 0) {
				opind2--;
			}
			GameObject.Find ("Textchop2").GetComponent<Text> ().text = opst2 [opind2].width.ToString () + " x " + opst2 [opind2].height.ToString ();
		}
		if (t == "resu") {
			
			if (opind2 < opst2.Length - 1) {
				opind2++;
			}
			GameObject.Find ("Textchop2").GetComponent<Text> ().text = opst2 [opind2].width.ToString () + " x " + opst2 [opind2].height.ToString ();
		}
		if (t == "appl") {

			StartCoroutine (WaitForScreenChange ());
			// The GUI is rebuilt 0.25 s after applying, through SSCH.
			Invoke ("SSCH", 0.25f);
		}
		
	}

	IEnumerator WaitForScreenChange ()
	{
		// Switches the window mode first, then waits two end-of-frame points before setting the
		// chosen resolution with the same mode.
		Screen.fullScreen = !GameObject.Find ("FST").GetComponent<Toggle> ().isOn;


		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();

		Screen.SetResolution (opst2 [opind2].width, opst2 [opind2].height, !GameObject.Find ("FST").GetComponent<Toggle> ().isOn);

	}

	void SSCH ()
	{
		myMan.DOGUI ();
	}

	public void handleTut (int indt)
	{
		// Clears the UI selection so the check at the end finds nothing selected.
		myEventSystem.GetComponent<EventSystem> ().SetSelectedGameObject (null);
		
		randbutt = SoundManager.LoadFromGroup ("buttons");
        SoundManager.PlaySFX(randbutt, false);
		
		// Sets up the car before the tutorial step starts.
		setupmycar ();
		StartCoroutine (FindObjectOfType< tutmanager> ().handlem (indt));
		// Hides canvas children 1 to 3, then shows child 3 for step 0, child 2 for step 2, and
		// child 1 for steps 6, 9, 10 and 11; other steps leave all three hidden.
		GameObject.Find ("Canvas").transform.GetChild (1).gameObject.SetActive (false);
		GameObject.Find ("Canvas").transform.GetChild (2).gameObject.SetActive (false);
		GameObject.Find ("Canvas").transform.GetChild (3).gameObject.SetActive (false);
		if (indt == 0) {
			
			GameObject.Find ("Canvas").transform.GetChild (3).gameObject.SetActive (true);
		}
		if (indt == 2) {
			
			GameObject.Find ("Canvas").transform.GetChild (2).gameObject.SetActive (true);
		}
		if (indt == 6 || indt == 10 || indt == 11 || indt == 9) {
			
			GameObject.Find ("Canvas").transform.GetChild (1).gameObject.SetActive (true);
		}
		
		
		
		// On tvOS or standalone builds, Button_Start gets focus so the menu can be driven without
		// touch.
		if (Application.platform == RuntimePlatform.tvOS || standalone) {
			
			if (myEventSystem.GetComponent<EventSystem> ().currentSelectedGameObject == null) {
				
				
				myEventSystem.GetComponent<EventSystem> ().SetSelectedGameObject (GameObject.Find ("Button_Start"));
			}
			
		}
	}

	/// <summary>
	/// Returns the value's text, or an empty string when the key is absent.
	/// </summary>
	string getDataValueForKey (Dictionary<string,object> dict, string key)
	{
		object val;
		if (dict.TryGetValue (key, out val)) {
			return val.ToString ();
		}
		
		return string.Empty;
	}
	
	public void canvtr ()
	{
		Canv1.SetActive (true);
	}
	
	
	private void HandleActionRecordStarted (SA.Common.Models.Result res)
	{
		// On success swaps the camera icon for the red recording indicator.
		if (res.IsSucceeded) {
			GameObject.Find ("camrec1").GetComponent<Image> ().enabled = false;
			redrec.SetActive (true);
			Debug.Log ("Record was sucssesfully started");
		} else
			Debug.Log ("Record start failed: " + res.Error.Message);
	}

	void checkJeb ()
	{
		// With neither badge present there is nothing to update.
		if (GameObject.Find ("jeb2") == null && GameObject.Find ("jeb") == null) {
			return;
		}
		if (GameObject.Find ("jeb")) {
			
			GameObject.Find ("jeb").GetComponent<Image> ().enabled = false;
		}
		
		if (GameObject.Find ("jeb2")) {
			
			GameObject.Find ("jeb2").GetComponent<Image> ().enabled = false;
		}
		
		
		
		// Counts upgrades that can be bought now; f maps to an item code that indexes sc1, sc2 and
		// the "ts_b_" button names.
		int buyable = 0;
		for (int f = 0; f < 11; f++) {
			int f2 = 0;
			if (f == 0) {
				f2 = 11; //gas
			}
			if (f == 1) {
				f2 = 12; //fence
			}
			if (f == 2) {
				f2 = 21; //brain
			}
			if (f == 3) {
				f2 = 22; //turret
			}
			if (f == 4) {
				f2 = 23; //skull
			}
			if (f == 5) {
				f2 = 31; //rock
			}
			if (f == 6) {
				f2 = 32; //decoy
			}
			if (f == 7) {
				f2 = 33; //ghost
			}
			if (f == 8) {
				f2 = 41; //recycle
			}
			if (f == 9) {
				f2 = 42; //focus
			}
			if (f == 10) {
				f2 = 43; //snail
			}
			string key = string.Empty;
			
			bool haveIt = false;
			int myLev = 0;
			if (f2 == 11) {
				key = "gas_lev";
				// Gas is created at level 1 and always treated as owned.
				if (!PlayerPrefs.HasKey ("gas_lev")) {
					PlayerPrefs.SetInt ("gas_lev", 1);
				}
				haveIt = PlayerPrefs.GetInt (key, 0) > 0;
				haveIt = true;
				myLev = PlayerPrefs.GetInt ("gas_lev", 1);
			} else if (f2 == 12) {
				key = "fence_lev";
				// Fence counts as owned only at level 2.
				haveIt = PlayerPrefs.GetInt (key, 0) == 2;
				myLev = PlayerPrefs.GetInt (key, 0);
			} else if (f2 == 21) {
				key = "brain_lev";
				haveIt = PlayerPrefs.GetInt (key, 0) > 0;
				myLev = PlayerPrefs.GetInt (key, 0);
				
			} else if (f2 == 22) {
				key = "turret_lev";
				haveIt = PlayerPrefs.GetInt (key, 0) > 0;
				myLev = PlayerPrefs.GetInt (key, 0);
			} else if (f2 == 23) {
				key = "skull_lev";
				haveIt = PlayerPrefs.GetInt (key, 0) > 0;
				myLev = PlayerPrefs.GetInt (key, 0);
				
			} else if (f2 == 31) {
				key = "rock_lev";
				haveIt = PlayerPrefs.GetInt (key, 0) > 0;
				myLev = PlayerPrefs.GetInt (key, 0);
			} else if (f2 == 32) {
				key = "decoy_lev";
				haveIt = PlayerPrefs.GetInt (key, 0) > 0;
				myLev = PlayerPrefs.GetInt (key, 0);
			} else if (f2 == 33) {
				key = "ghost_lev";
				haveIt = PlayerPrefs.GetInt (key, 0) > 0;
				myLev = PlayerPrefs.GetInt (key, 0);
				
			} else if (f2 == 41) {
				key = "recycle_lev";
				haveIt = PlayerPrefs.GetInt (key, 0) > 0;
				myLev = PlayerPrefs.GetInt (key, 0);
			} else if (f2 == 42) {
				key = "focus_lev";
				haveIt = PlayerPrefs.GetInt (key, 0) > 0;
				myLev = PlayerPrefs.GetInt (key, 0);
				
			} else if (f2 == 43) {
				key = "snail_lev";
				haveIt = PlayerPrefs.GetInt (key, 0) > 0;
				myLev = PlayerPrefs.GetInt (key, 0);
				
			}
			// Cost is sc1 raised to the power sc2 once per level, rounded, times 100. For example
			// sc1 = 3, sc2 = 1.5 at level 2: 3^1.5 ≈ 5.196, then ≈ 11.84, rounds to 12, cost 1200.
			// At level 0 it is round(sc1) × 100.
			float cost = sc1 [f2];
			for (int i = 0; i < myLev; i++) {
				cost = Mathf.Pow (cost, sc2 [f2]);
			}
			cost = Mathf.Round (cost) * 100;
			// Gas at level 1 costs a flat 1000.
			if (myLev == 1 && f2 == 11) {
				cost = 1000;
			}
			
			
			// Unowned items show their "guac" marker and count when the coin balance covers the
			// cost, which counts as 0 when "coins" is unset.
			if (!haveIt) {
				if (cost > PlayerPrefs.GetInt ("coins")) {
					if (GameObject.Find ("ts_b_" + f2.ToString ()) != null) {
						GameObject.Find ("ts_b_" + f2.ToString ()).transform.FindChild ("guac").GetComponent<Image> ().enabled = false;
					}
				} else {
					if (GameObject.Find ("ts_b_" + f2.ToString ()) != null) {
						GameObject.Find ("ts_b_" + f2.ToString ()).transform.FindChild ("guac").GetComponent<Image> ().enabled = true;
					}
					
					buyable++;
				}
			} else {
				
				// An owned fence is skipped and its marker left unchanged.
				if (f2 == 12) {
					continue;
					
					
				}
				
				if (cost > PlayerPrefs.GetInt ("coins")) {
					if (GameObject.Find ("ts_b_" + f2.ToString ()) != null) {
						GameObject.Find ("ts_b_" + f2.ToString ()).transform.FindChild ("guac").GetComponent<Image> ().enabled = false;
					}
				} else if (myLev != tt1.FindChild ("bars").GetChild (1).childCount) {
					if (GameObject.Find ("ts_b_" + f2.ToString ()) != null) {
						GameObject.Find ("ts_b_" + f2.ToString ()).transform.FindChild ("guac").GetComponent<Image> ().enabled = true;
					}
					buyable++;
				}
				
			}
			
		}
		
		
		// The badges shown again only if at least one item is buyable.
		if (buyable > 0) {
			if (GameObject.Find ("jeb")) {
				
				GameObject.Find ("jeb").GetComponent<Image> ().enabled = true;
			}
			
			if (GameObject.Find ("jeb2")) {
				
				GameObject.Find ("jeb2").GetComponent<Image> ().enabled = true;
			}
			
		}
		
	}

	void call3 (IGraphResult res)
	{
		// On menu screen 3 the button and lure are hidden and the board is shown at full scale
		// before the raw result goes to FriendsHighscoreHandler.
		if (menl == 3) {
			GameObject.Find ("Menu").transform.FindChild ("3").FindChild ("_3_Button_pf").gameObject.SetActive (false);
			GameObject.Find ("Menu").transform.FindChild ("3").FindChild ("lure").gameObject.SetActive (false);
			
			
			GameObject.Find ("Menu").transform.FindChild ("3").FindChild ("board").GetComponent<RectTransform> ().localScale = Vector3.one;
		}
		FriendsHighscoreHandler (res.RawResult);
	}
}

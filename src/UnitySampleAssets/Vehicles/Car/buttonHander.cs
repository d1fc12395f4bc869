/*
 * Runs the menus around a driving run: the switch from title to game, reset and retry, the upgrade
 * store, the slow-motion power toggle and the game-over score tally. UI events call handle with a
 * command string, and call buybutt or store1 with an item id. Start must run first, since it finds
 * every panel and allocates the store arrays that initStore fills. Store items are two-digit ids
 * from 11 to 53 that index parallel 100-slot arrays. Each item's progress lives in PlayerPrefs
 * under "st_<id>" as three digits, one level per stat. Time.timeScale is shared state: the slowmo
 * and fastmo Invoke chains drive it, and a scene reload resets it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnitySampleAssets.ImageEffects;

namespace UnitySampleAssets.Vehicles.Car {
	public class buttonHander : MonoBehaviour {
		/// <summary>
		/// Item id parsed from the left-panel button being labelled; both label loops reuse it as
		/// scratch.
		/// </summary>
		int st_buttno;
		/// <summary>
		/// Progress string for that button, three digits, defaulting to "000" when the key is
		/// absent.
		/// </summary>
		string st_pp;
		Transform st_PanRight;
		Transform st_PanLeft;
		Text st_title;
		Text st_1;
		Text st_2;
		Text st_3;
		Text st_desc;
		Text st_check;
		Button st_unlock;
		/// <summary>
		/// Pricing per item: st_base is the level-0 price and st_pow the exponent applied once per
		/// level already bought.
		/// </summary>
		int[] st_base;
		float[] st_pow;

		string[] descriptions;
		string[] titles;
		/// <summary>
		/// Per item, three digit characters giving each stat's maximum level; a 0 hides that stat
		/// slot.
		/// </summary>
		string[] segments;
		/// <summary>
		/// Per item, three digit characters that index segtexts2 to name each stat.
		/// </summary>
		string[] segtexts;
		string[] segtexts2;
		Light li;
		bool isSlow;
		string progress;
		float price_calc;
		/// <summary>
		/// The three stat rows in display order, filled by initStore so store1 can loop over them
		/// by index.
		/// </summary>
		Text[] st_texts;

		/// <summary>
		/// Clears and hides the right panel, then refills the item tables; it runs on every
		/// "storein", and store1 and buybutt read these tables.
		/// </summary>
		void initStore(){
			st_1.text = string.Empty;
			st_2.text = string.Empty;
			st_3.text = string.Empty;
			st_desc.text = string.Empty;
			st_title.text = string.Empty;
			st_texts[0] = st_1;
			st_texts[1] = st_2;
			st_texts[2] = st_3;
			st_1.gameObject.SetActive (false);
			st_2.gameObject.SetActive (false);
			st_3.gameObject.SetActive (false);
			st_check.gameObject.SetActive (false);
			st_unlock.gameObject.SetActive (false);
			descriptions [11] = "Increases the amount of time before your fuel runs out.";
			descriptions [12] = "Gain the ability to break through colored fences during night time. Strength 1 allows passage through blue fences. Strength 2 for green.";
			descriptions [13] = "Improve maneuverability through more responsive steering.";
			descriptions [21] = "Spawn a brain that attracts zombies to your car.";
			descriptions [22] = "Attach a cannon that automatically fires at enemy cars.";
			descriptions [23] = "Release a virus which increases the number of zombies spawned.";
			descriptions [31] = "Reinforced body allows you to destroy other cars while they evade you. Level indicates which class of cars you can destroy.";
			descriptions [32] = "Become transparent while going through car that are chasing you. Level indicates which class of cars you can penetrate.";
			descriptions [33] = "Plant a decoy that enemy cars believe is you. Level indicates which class of cars you can fool.";
			descriptions [41] = "Double base multiplier, next run only.";
			descriptions [42] = "Multipliers easier to accumulate and maintain, next run only.";
			descriptions [43] = "Extra life, next run only.";
			descriptions [51] = "Slow down car for more precise driving.";
			descriptions [52] = "Zombies grant fuel instead of points.";
			descriptions [53] = "All enemy cars slow down.";
			titles [11] = "Tank";
			titles [12] = "Body";
			titles [13] = "Wheel";
			titles [21] = "Brain";
			titles [22] = "Turret";
			titles [23] = "Virus";
			titles [31] = "Rock";
			titles [32] = "Ghost";
			titles [33] = "Decoy";
			titles [41] = "Points";
			titles [42] = "Multiplier";
			titles [43] = "Life";
			titles [51] = "Focus";
			titles [52] = "Recycle";
			titles [53] = "Jello";

			// Example: item 51 with "505" allows up to 5 levels in stats one and three, hides the
			// middle slot, and gives its left counter a total of 10.
			segments [11] = "900";
			segments [12] = "200";
			segments [13] = "300";
			segments [21] = "333";
			segments [22] = "333";
			segments [23] = "333";
			segments [31] = "323";
			segments [32] = "323";
			segments [33] = "323";
			segments [41] = "100";
			segments [42] = "100";
			segments [43] = "100";
			segments [51] = "505";
			segments [52] = "535";
			segments [53] = "505";

			// Example: item 21 with "142" labels its three stats Duration, Power and Duration
			// through segtexts2.
			segtexts [11] = "500";
			segtexts [12] = "600";
			segtexts [13] = "700";
			segtexts [21] = "142";
			segtexts [22] = "132";
			segtexts [23] = "142";
			segtexts [31] = "182";
			segtexts [32] = "182";
			segtexts [33] = "182";
			segtexts [41] = "923";
			segtexts [42] = "923";
			segtexts [43] = "923";
			segtexts [51] = "102";
			segtexts [52] = "042";
			segtexts [53] = "102";

			// Index 0 is blank, so a 0 digit in segtexts gives an empty label.
			segtexts2 [0] = string.Empty;
			segtexts2 [1] = "Duration";
			segtexts2 [2] = "Recharge";
			segtexts2 [3] = "Fire Rate";
			segtexts2 [4] = "Power";
			segtexts2 [5] = "Capacity";
			segtexts2 [6] = "Strength";
			segtexts2 [7] = "Response";
			segtexts2 [8] = "Level";
			segtexts2 [9] = "Enabled";

			st_base [11] = 2;
			st_base [12] = 2;
			st_base [13] = 2;
			st_base [21] = 2;
			st_base [22] = 2;
			st_base [23] = 2;
			st_base [31] = 2;
			st_base [32] = 2;
			st_base [33] = 2;
			st_base [41] = 2;
			st_base [42] = 2;
			st_base [43] = 2;
			st_base [51] = 2;
			st_base [52] = 2;
			st_base [53] = 2;

			// With base 2 and power 1.2 a stat costs 2 at level 0, 2^1.2≈2.30 rounded to 2 at
			// level 1, and 2^1.44≈2.71 rounded to 3 at level 2.
			st_pow [11] = 1.2f;
			st_pow [12] = 1.2f;
			st_pow [13] = 1.2f;
			st_pow [21] = 1.2f;
			st_pow [22] = 1.2f;
			st_pow [23] = 1.2f;
			st_pow [31] = 1.2f;
			st_pow [32] = 1.2f;
			st_pow [33] = 1.2f;
			st_pow [41] = 1.2f;
			st_pow [42] = 1.2f;
			st_pow [43] = 1.2f;
			st_pow [51] = 1.2f;
			st_pow [52] = 1.2f;
			st_pow [53] = 1.2f;

			// Each left button is named "st1_Button" plus the id, ten characters then two digits,
			// so Substring(10, 2) recovers the id.
			for (int a = 0; a < st_PanLeft.childCount; a++) {
				st_buttno = int.Parse(st_PanLeft.GetChild (a).name.Substring (10, 2));
				st_pp = PlayerPrefs.GetString ("st_" + st_buttno.ToString (), "000");
				// The label is the sum of levels bought over the sum of maximum levels: progress
				// "120" on segments "333" shows "3/9".
				st_PanLeft.GetChild (a).GetChild (0).GetComponent<Text> ().text = (int.Parse (st_pp.ToCharArray () [0].ToString ()) + int.Parse (st_pp.ToCharArray () [1].ToString()) + int.Parse (st_pp.ToCharArray () [2].ToString ())).ToString () + "/" + (int.Parse (segments [st_buttno].ToCharArray () [0].ToString ()) + int.Parse (segments [st_buttno].ToCharArray () [1].ToString()) + int.Parse (segments [st_buttno].ToCharArray () [2].ToString ())).ToString();
			}
		}

		/// <summary>
		/// Halves the time scale each step and schedules the next step, stopping once it reaches
		/// 0.005 or less; from 1.0 that takes eight halvings and ends near 0.0039. Invoke counts
		/// scaled time, so the 0.1 × timeScale delay shrinks as the scale drops. isSlow is cleared
		/// only at the end, so "power" is ignored while the ramp runs.
		/// </summary>
		void slowmo(){
			CancelInvoke ("slowmo");
			Time.timeScale -= Time.timeScale / 2;
			// Scaling the fixed step with the time scale keeps physics at 50 steps per real
			// second.
			Time.fixedDeltaTime = Time.timeScale / 50;
			if (Time.timeScale > 0.005f) {
				Invoke ("slowmo", 0.1f * Time.timeScale);
			} else {
				isSlow = false;
			}
		}
		/// <summary>
		/// Multiplies the time scale by 1 + 1/1.5 (about 1.67) per step until it reaches 1, then
		/// snaps the scale and the fixed step back to 1 and 0.02. From 0.0039 this takes about
		/// eleven steps, the last being 0.645 × 1.67 ≈ 1.075.
		/// </summary>
		void fastmo(){
			CancelInvoke ("fastmo");
			Time.timeScale += Time.timeScale / 1.5f;
			Time.fixedDeltaTime = Time.timeScale / 50;
			if (Time.timeScale < 1.0f) {
				Invoke ("fastmo", 0.025f * Time.timeScale);
			} else {
				isSlow = false;
				Time.timeScale = 1.0f;
				Time.fixedDeltaTime = 0.02f;
			}
		}

		/// <summary>
		/// ind 1 to 3 raises one stat of the selected item by a level, and ind 4 unlocks the item.
		/// Neither path checks the cap; store1 hides a stat's buy control once its level reaches
		/// the maximum in segments. Both paths finish by calling store1 to redraw the panel.
		/// </summary>
		public void buybutt(int ind){
			if (ind == 4) {
				PlayerPrefs.SetInt ("unlocked" + myitem.ToString (), 1);
				// Items 41 to 43 start at level one in their first stat when unlocked.
				if (myitem > 40 && myitem < 50) {
					PlayerPrefs.SetString ("st_" + myitem.ToString (), "100");
				}
				store1 (myitem);
			} else {
				progress = PlayerPrefs.GetString ("st_" + myitem.ToString (), "000");
				// Replaces the digit at position ind-1 with that digit plus one: "020" with ind 2
				// becomes "030".
				progress = progress.Remove (ind - 1, 1).Insert (ind - 1, (int.Parse (progress.ToCharArray () [ind - 1].ToString ()) + 1).ToString ());
				PlayerPrefs.SetString ("st_" + myitem.ToString (), progress);
				store1 (myitem);
			}
		}
		/// <summary>
		/// Selects an item. It greys out that item's own left button, enables the others and
		/// refreshes every left counter. It then shows either the Unlock button for a locked item,
		/// or the check mark and one row for each stat whose maximum is not 0.
		/// </summary>
		public void store1(int item){
			for (int a = 0; a < st_PanLeft.childCount; a++) {
				if (st_PanLeft.GetChild (a).name == "st1_Button" + item.ToString ()) {
					st_PanLeft.GetChild (a).GetComponent<Button> ().interactable = false;
				} else {
					st_PanLeft.GetChild (a).GetComponent<Button> ().interactable = true;
				}
			}

				myitem = item;
				st_title.text = titles [item];
				st_desc.text = descriptions [item];

				for (int a = 0; a < st_PanLeft.childCount; a++) {
					st_buttno = int.Parse (st_PanLeft.GetChild (a).name.Substring (10, 2));
					st_pp = PlayerPrefs.GetString ("st_" + st_buttno.ToString (), "000");
					st_PanLeft.GetChild (a).GetChild (0).GetComponent<Text> ().text = (int.Parse (st_pp.ToCharArray () [0].ToString ()) + int.Parse (st_pp.ToCharArray () [1].ToString ()) + int.Parse (st_pp.ToCharArray () [2].ToString ())).ToString () + "/" + (int.Parse (segments [st_buttno].ToCharArray () [0].ToString ()) + int.Parse (segments [st_buttno].ToCharArray () [1].ToString ()) + int.Parse (segments [st_buttno].ToCharArray () [2].ToString ())).ToString ();
				}

				// Unlock state lives in "unlocked<id>"; a value of 0 or an absent key means
				// locked.
				if (PlayerPrefs.GetInt ("unlocked" + item.ToString(), 0) == 0) {
					
				
				st_1.gameObject.SetActive (false);
				st_2.gameObject.SetActive (false);
				st_3.gameObject.SetActive (false);
					st_unlock.gameObject.SetActive (true);
					st_check.gameObject.SetActive (false);
			}else{
				st_check.gameObject.SetActive (true);
					st_unlock.gameObject.SetActive (false);
				for (int a = 0; a < 3; a++) {
					if (segments [item].ToCharArray () [a].ToString () == "0") {
						st_texts [a].gameObject.SetActive (false);
					} else {
						st_texts[a].gameObject.SetActive (true);
						st_texts [a].text = segtexts2 [int.Parse (segtexts [item].ToCharArray()[a].ToString ())];
						// The slider runs from 0 to the stat's maximum; its value is set to the
						// current level further down.
						st_texts[a].transform.GetChild(0).GetComponent<Slider>().maxValue = int.Parse(segments [item].ToCharArray()[a].ToString ());
						st_pp = PlayerPrefs.GetString ("st_" + myitem.ToString(), "000");
						price_calc = st_base [item];
						// Raises the price to st_pow once for each level bought, so the price is
						// st_base^(st_pow^level).
						for (int i = 0; i < int.Parse(st_pp.ToCharArray()[a].ToString()); i++) {
							price_calc = Mathf.Pow (price_calc, st_pow [item]);
						}
						price_calc = Mathf.Round (price_calc);
						st_texts [a].transform.GetChild (1).GetChild (0).GetComponent<Text>().text = ((int)price_calc).ToString () + " JD";
							// At the maximum, the child holding the price and buy control is
							// hidden.
							if (int.Parse (st_pp.ToCharArray () [a].ToString ()) >= int.Parse (segments [item].ToCharArray() [a].ToString ())) {
							st_texts [a].transform.GetChild (1).gameObject.SetActive (false);
						} else {
							st_texts [a].transform.GetChild (1).gameObject.SetActive (true);
							}
						st_texts[a].transform.GetChild(0).GetComponent<Slider>().value = int.Parse(st_pp.ToCharArray()[a].ToString ());
					}
				}
			}
		}
	
		GameObject powerPan;
		public float crashM;

		RectTransform men1;
		RectTransform men2;
		RectTransform men3;
		RectTransform men4;
		GameObject emt1;
		GameObject emt2;
		GameObject roads;
		managerSc myMan;
		/// <summary>
		/// -9 means no item has been chosen yet; store1 sets this and buybutt reads it.
		/// </summary>
		int myitem = -9;
		/// <summary>
		/// Invoke calls this 0.75 s after the "start" transition begins playing.
		/// </summary>
		void hideTransition(){
			emt2.SetActive (false);
		}
		/// <summary>
		/// Dispatches UI commands by exact string; unknown strings do nothing. "start" swaps the
		/// title canvas for the in-game canvas by scale, hides the road animation and sets didStart
		/// on the manager, which other scripts poll.
		/// </summary>
		public void handle(string mys){
			if (mys == "start") {
				emt1.SetActive (false);
				emt2.SetActive (true);
				emt2.GetComponent<EMTransition> ().Play ();
				Invoke ("hideTransition", 0.75f);
				roads.SetActive (false);
				men2.localScale = Vector3.one;
				men1.localScale = Vector3.zero;
				FindObjectOfType<lightsc> ().en ();
				myMan.didStart = true;
			} else if (mys == "reset") {
				// docont tells the next Start whether to skip the title menu: 0 after reset, 1
				// after retry. A slow motion still going is ended, since the time scale outlives
				// the scene.
				PlayerPrefs.SetInt ("docont", 0);
				CancelInvoke ("slowmo");
				Time.timeScale = 1.0f;
				Time.fixedDeltaTime = 0.02f;
				// Reset reloads scene 0, while retry below reloads scene 1 with docont set so that
				// Start skips straight into play.
				Application.LoadLevel (0);
			} else if (mys == "retry") {
				PlayerPrefs.SetInt ("docont", 1);
				CancelInvoke ("slowmo");
				Time.timeScale = 1.0f;
				Time.fixedDeltaTime = 0.02f;
				Application.LoadLevel (1);
			} else if (mys == "storein") {
				// Refills the store tables each time the store is opened.
				initStore ();
				men3.GetComponent<Animator> ().Play ("endPanelGoLeft");
				men4.GetComponent<Animator> ().Play ("endPanelComeRight");
			} else if (mys == "backstore") {
				men3.GetComponent<Animator> ().Play ("endPanelComeLeft");
				men4.GetComponent<Animator> ().Play ("endPanelGoRight");
				// store1 disables the selected item's button, so leaving the store turns all of
				// them back on.
				for (int a = 0; a < st_PanLeft.childCount; a++) {
					st_PanLeft.GetChild (a).GetComponent<Button> ().interactable = true;
					}
			
			} else if (mys == "power" && !isSlow) {
				isSlow = true;
				// Above half speed a press starts slow motion; otherwise it ramps back to normal
				// speed.
				if (Time.timeScale > 0.5f) {
					slowmo ();
					powerPan.GetComponent<Animator> ().Play ("powerShow");
					Camera.main.GetComponent<Blur> ().enabled = true;
				} else {
					fastmo ();
					powerPan.GetComponent<Animator> ().Play ("powerHide");
					Camera.main.GetComponent<Blur> ().enabled = false;
				}
			}
		}


		void loadStore(){
	}
		/// <summary>
		/// Multiplies the run's points by a crash bonus and adds the result to the stored coin
		/// total. The bonus rounds diffAngles/200 to a whole number and adds it to 1 in tenths:
		/// diffAngles 1250 gives round(6.25)=6, so x1.6, and 500 points become 800.
		/// </summary>
		public void gameOver(){
			men3.GetComponent<Animator> ().Play ("endPanelGoDown");
			int sco = FindObjectOfType<pointsc> ().mypoints;
			crashM = FindObjectOfType<player_collision2> ().diffAngles;
			float calc = Mathf.Round (crashM / 200.0f) / 10.0f+1;
			int fn = (int)Mathf.Round(sco*calc);
			GameObject.Find ("Text1i").GetComponent<Text> ().text = sco.ToString ();

			GameObject.Find ("Text2i").GetComponent<Text> ().text = "x"+calc.ToString("0.0");
			GameObject.Find ("Text3i").GetComponent<Text> ().text = fn.ToString ();
			// total_points accumulates across runs; each call adds this run's final score.
			int totalpoints = fn + PlayerPrefs.GetInt ("total_points", 0);
			PlayerPrefs.SetInt ("total_points", totalpoints);
			GameObject.Find ("Text4i").GetComponent<Text> ().text = "Total Coins: " + totalpoints.ToString();
		}
		/// <summary>
		/// Finds every UI piece by name and child order, so renaming or reordering those objects in
		/// the scene breaks these lookups.
		/// </summary>
		private void Start () {
			men1 = GameObject.Find ("Canvas").transform.GetChild (0).GetComponent<RectTransform> ();
			men2 = GameObject.Find ("Canvas2").transform.GetChild (0).GetComponent<RectTransform> ();
			men3 = GameObject.Find ("Canvas").transform.GetChild (1).GetComponent<RectTransform> ();
			men4 = GameObject.Find ("Canvas").transform.GetChild (2).GetComponent<RectTransform> ();
			emt1 = GameObject.Find ("EMTransition - Color");
			emt2 = GameObject.Find ("EMTransition - Color2");
			emt2.SetActive (false);
			st_PanRight = GameObject.Find ("PanelRight").transform;
			st_PanLeft = GameObject.Find ("PanelLeft").transform;
			st_title = st_PanRight.FindChild ("TextTitle").GetComponent<Text> ();
			st_1 = st_PanRight.FindChild ("Text1").GetComponent<Text> ();
			st_2 = st_PanRight.FindChild ("Text2").GetComponent<Text> ();
			st_3 = st_PanRight.FindChild ("Text3").GetComponent<Text> ();
			st_desc = st_PanRight.FindChild ("Text4").GetComponent<Text> ();
			st_check = st_PanRight.FindChild ("check").GetComponent<Text> ();
			st_unlock = st_PanRight.FindChild ("Unlock").GetComponent<Button> ();
			powerPan = GameObject.Find ("powerPan");
			roads = GameObject.Find ("RoadsMove");
			myMan = FindObjectOfType<managerSc> ();

			men2.localScale = Vector3.zero;
			// A retry sets docont to 1, so the new scene skips the title and starts at once; the
			// flag is cleared right after.
			if(PlayerPrefs.GetInt("docont",0)==1){
				handle ("start");
			}
			PlayerPrefs.SetInt ("docont", 0);
			descriptions = new string[100];
			titles = new string[100];
			segments = new string[100];
			segtexts = new string[100];
			segtexts2 = new string[10];
			st_base = new int[100];
			st_pow = new float[100];
			st_texts = new Text[3];
			// setP runs the manager's power setup 0.2 s in, and setP2 resets the one-run items 0.1
			// s after that.
			Invoke ("setP", 0.2f);
			Invoke ("setP2", 0.3f);
			li = GameObject.Find ("Directional light").GetComponent<Light> ();
			// The first three items are always unlocked.
			PlayerPrefs.SetInt ("unlocked11", 1);
			PlayerPrefs.SetInt ("unlocked12", 1);
			PlayerPrefs.SetInt ("unlocked13", 1);
		}
		/// <summary>
		/// Clears progress and unlock state for items 41 to 43 on each scene start, which limits
		/// them to a single run.
		/// </summary>
		void setP2(){
			PlayerPrefs.SetString ("st_41", "000");
			PlayerPrefs.SetString ("st_42", "000");
			PlayerPrefs.SetString ("st_43", "000");
			PlayerPrefs.SetInt ("unlocked41", 0);
			PlayerPrefs.SetInt ("unlocked42", 0);
			PlayerPrefs.SetInt ("unlocked43", 0);
		}
		void setP(){
			StartCoroutine(myMan.setupPower ());
		}
	}
}

using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnitySampleAssets.Vehicles.Car;
using UnitySampleAssets.ImageEffects;
using Facebook.MiniJSON;
using Facebook.Unity;

public partial class menuman : MonoBehaviour
{

	/// <summary>
	/// myMan is read during Start (setupmycar, switchLang, updateunlockers), so it is found here,
	/// before any Start runs.
	/// </summary>
	void Awake ()
	{
		myMan = FindObjectOfType<managerSc> ();
		blue1 = GameObject.Find ("blue1").GetComponent<RectTransform> ();
		blue2 = GameObject.Find ("blue2").GetComponent<RectTransform> ();
	}

	/// <summary>
	/// The central button handler: the menu's UI buttons, CarUserControl's keys, powerButt, steamsc
	/// and menuman itself send their action here by name.
	/// </summary>
	public void handleb (string b)
	{
		if (b == "pause") {
			if (!inpause) {
				// Only a live run can be paused. The Steam overlay sends "pause" in the menu too.
				if (!myMan.didStart || myMan.gameOver) {
					return;
				}
				inpause = true;
				// The scale before the pause is kept, so a pause during slow motion resumes it.
				presc = Time.timeScale;
				Time.timeScale = 0f;
				if (!isVR) {
					Camera.main.GetComponent<Blur> ().enabled = true;
				}
				GameObject.Find ("bluep1").GetComponent<Animator> ().Play ("bp1_in");
			} else {
				inpause = false;
				Time.timeScale = presc;
				if (!isVR) {
					Camera.main.GetComponent<Blur> ().enabled = false;
				}
				GameObject.Find ("bluep1").GetComponent<Animator> ().Play ("bp1_out");
			}
		} else if (b == "power1" || b == "power2") {
			// The same value opens the power panel and, once a power is chosen or the key is
			// pressed again, closes it through cancelP.
			if (inpow) {
				cancelP ();
			} else {
				inpow = true;
				// doPow reads inP1 to know which slot the chosen power takes.
				inP1 = (b == "power1");
				if (!isVR) {
					Camera.main.GetComponent<Blur> ().enabled = true;
				}
				powerPan1.GetComponent<Animator> ().Play ("powerin2");
				powerPan2.transform.FindChild ("Button").GetComponent<Button> ().interactable = false;
				powerPan1.transform.FindChild ("Button").GetComponent<Button> ().interactable = false;
			}
		} else if (b == "retry2" || b == "sandboxovr") {
			// In the tutorial a retry leaves the lesson.
			if (isTut) {
				tutMan.end ();
				return;
			}
			// A myover or EP still pending from the last run would end or interrupt the new one.
			myMan.canceller ();
			CancelInvoke ("EP");
			// From the pause menu retr also takes the pause down; from the menu retr2 also hides it.
			if (inpause) {
				retr ();
			} else {
				retr2 ();
			}
			// The pre-run overlay (indGas) stays until the first key, which CarUserControl turns
			// into doTut while inTut is set; after 3 seconds it goes by itself.
			inTut = true;
			Invoke ("doTut", 3f);
		} else if (b == "home") {
			// Leaves the tutorial for the game scene.
			Time.timeScale = 1f;
			Application.LoadLevel (0);
		} else if (b == "moar") {
			// The coin-pack store, opened from the shop.
			inmoar = !inmoar;
			sto3.SetActive (inmoar);
		} else if (b == "buy") {
			if (inFlag) {
				handleFlag (0);
				return;
			}
			// handlest wrote the selected item's price on this label.
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins", 0) - int.Parse (tt1.GetChild (10).GetChild (0).GetComponent<Text> ().text));
			PlayerPrefs.SetInt (selst, PlayerPrefs.GetInt (selst, 0) + 1);
			SoundManager.PlaySFX ("cash");
			handlest (selected);
			// The item list's level bar, as setupStore fills it: level / max (fences 2, others 10).
			GameObject.Find ("ts_b_" + selected).transform.FindChild ("level").GetComponent<Slider> ().value = PlayerPrefs.GetInt (selst) / (selected == 12 ? 2f : 10f);
			foreach (moneysc2 m in mymonz) {
				m.xUpdate ();
			}
			checkJeb ();
		} else if (b == "lang1" || b == "lang2" || b == "lang3") {
			// Saved as Start reads it: 1 English, 2 Arabic, 3 Turkish.
			int l = int.Parse (b.Substring (4));
			PlayerPrefs.SetInt ("lang", l);
			isEnglish = l == 1;
			isArabic = l == 2;
			isTurkish = l == 3;
			switchLang ();
		} else if (b.StartsWith ("menI")) {
			string n = b.Substring (4);
			// Page 4 is the store. setupStore flips inStore, so "menI4" opens it or, when open,
			// closes it and goes back to the page shown before. Any other page closes it too.
			if (n == "4" || inStore) {
				// setupStore's handlest finds the items by name, which sees active objects only.
				if (!inStore) {
					MenuM.FindChild ("4").gameObject.SetActive (true);
				}
				setupStore ();
				if (n == "4" && !inStore) {
					n = prevb;
				}
			}
			// prevb keeps the page shown before this one, which pressBlack reopens.
			if (n != menl.ToString ()) {
				prevb = menl.ToString ();
			}
			menl = int.Parse (n);
			// Page 1 stays under the others; these are the pages hidePages() hides.
			foreach (string pg in new string[] { "2", "3", "4", "5", "7" }) {
				MenuM.FindChild (pg).gameObject.SetActive (pg == n);
			}
			MenuM.FindChild (n).gameObject.SetActive (true);
			// Each page has its place for the title and the two bars (Start's tables).
			btit.GetComponent<RectTransform> ().anchoredPosition = t_pos [menl - 1];
			btit.transform.localRotation = Quaternion.Euler (0, 0, t_rot [menl - 1]);
			blue1.anchoredPosition = b1_pos [menl - 1];
			blue1.localRotation = Quaternion.Euler (0, 0, b1_rot [menl - 1]);
			blue2.anchoredPosition = b2_pos [menl - 1];
			blue2.localRotation = Quaternion.Euler (0, 0, b2_rot [menl - 1]);
			// The options page shows the current quality and resolution.
			if (n == "7") {
				doop ();
			}
		}
	}

	/// <summary>
	/// Second part of gameOvera: shows Canv1 again (retr2 and dothelife hide it, and FIN's lookups
	/// only find active objects) and runs FIN once.
	/// </summary>
	private IEnumerator gameOvera1 ()
	{
		Canv1.SetActive (true);
		// A run that ends before the pre-run overlay was dismissed must not leave it armed: any
		// key or click on the results screen would then call doTut.
		CancelInvoke ("doTut");
		inTut = false;
		yield return StartCoroutine (FIN ());
	}

	/// <summary>
	/// Runs from doTut when the pre-run overlay goes: shows the run's HUD, which FIN and
	/// tutmanager.end hide. In the tutorial it also starts the chosen lesson.
	/// </summary>
	private void SS ()
	{
		Canv2.transform.GetChild (0).GetComponent<RectTransform> ().localScale = Vector3.one;
		Canv2.GetComponent<GraphicRaycaster> ().enabled = true;
		muhRoad.SetActive (false);
		if (isTut) {
			if (!tutMan.tutStart) {
				tutMan.handlest ();
			}
			// Lessons run with didStart false, so the car is driven through startAnyway, which
			// tutmanager.stopper clears again.
			FindObjectOfType<CarController> ().startAnyway = true;
			FindObjectOfType<CarUserControl> ().startAnyway = true;
			Canv1.SetActive (false);
			if (!isVR) {
				Camera.main.fieldOfView = 60f;
			}
		}
	}

	/// <summary>
	/// Resets the speed display. No scene object in the code is named as that display, so there is
	/// nothing to write.
	/// </summary>
	private void changeS (string s)
	{
	}

	/// <summary>
	/// setupmycar does all the locked-car display itself.
	/// </summary>
	private void doc1 ()
	{
	}

	/// <summary>
	/// setupmycar does all the unlocked-car display itself.
	/// </summary>
	private void doc2 ()
	{
	}

	/// <summary>
	/// Reads the Facebook friends' scores reply, shaped as in ParseBoard: "data" is a list of
	/// entries with "score" (thousandths of a second) and "user" holding "name" and "id". An error
	/// or empty reply changes nothing.
	/// </summary>
	private void FriendsHighscoreHandler (string json)
	{
		Dictionary<string, object> diag = Json.Deserialize (json) as Dictionary<string, object>;
		if (diag == null || !diag.ContainsKey ("data")) {
			return;
		}
		List<object> friends = diag ["data"] as List<object>;
		if (friends == null || friends.Count == 0) {
			return;
		}
		_friendCount = friends.Count;

		List<string> scoreVals = new List<string> ();
		List<string> scoreNames = new List<string> ();
		// findMe stays at _friendCount when the player is not in the list.
		int findMe = _friendCount;
		aToken = AccessToken.CurrentAccessToken;
		for (int i = 0; i < _friendCount; ++i) {
			Dictionary<string, object> scoreData = (Dictionary<string, object>)friends [i];
			Dictionary<string, object> scoreUser = (Dictionary<string, object>)scoreData ["user"];
			scoreVals.Add (getDataValueForKey (scoreData, "score"));
			scoreNames.Add (scoreUser ["name"].ToString ());
			if (aToken != null && scoreUser ["id"].ToString () == aToken.UserId) {
				findMe = i;
			}
		}
		// The target is the entry one place above the player, or the last entry when the player
		// is missing, in seconds.
		int tar = Mathf.Max (0, findMe - 1);
		myMan.mytar = float.Parse (scoreVals [tar]) / 1000f;
		PlayerPrefs.SetFloat ("myFBtar", float.Parse (scoreVals [tar]) / 1000f);
		myMan.mytext = Mathf.Max (1, findMe).ToString () + ". " + scoreNames [tar];
		PlayerPrefs.SetString ("myFBtext", Mathf.Max (1, findMe).ToString () + ". " + scoreNames [tar]);
		if (findMe < _friendCount) {
			PlayerPrefs.SetString ("myFBName", scoreNames [findMe]);
		}

		// Row i of the friends board shows rank, name and time, like the leaderboard rows.
		Transform board = MenuM.FindChild ("3").FindChild ("board");
		for (int i = 0; i < Mathf.Min (_friendCount, board.childCount); ++i) {
			System.TimeSpan t = System.TimeSpan.FromSeconds (float.Parse (scoreVals [i]) / 1000f);
			board.GetChild (i).GetChild (0).GetComponent<Text> ().text = (i + 1).ToString ();
			board.GetChild (i).GetChild (1).GetComponent<Text> ().text = scoreNames [i];
			board.GetChild (i).GetChild (2).GetComponent<Text> ().text = string.Format ("{0:D2}:{1:D2}.{2:D3}", t.Minutes, t.Seconds, t.Milliseconds);
		}
	}
}

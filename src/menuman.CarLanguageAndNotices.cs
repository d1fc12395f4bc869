/*
 * Swaps the player's vehicle to the saved selection, keeps the menu's language-dependent text in
 * step with it, and records finished missions. setupmycar reads the chosen index ind2, replaces
 * the skin model under the Player-tagged object and picks an engine sound by index. For a locked
 * skin it greys the model out and shows the purchase panel Button_p4; otherwise it restores the
 * mobile shader and enables Start. switchLang toggles the per-language object lists and rewrites
 * the panel and status texts for the current ind2, so it depends on setupmycar having set ind2.
 * finmiss stores mission flags as a three-character "0"/"1" string and raises the mission level
 * once all three are set.
 */
using UnityEngine;
using PathologicalGames;

public partial class menuman : MonoBehaviour
{
	public void setupmycar ()
	{
		// In the tutorial the index is forced to 0 whatever was saved.
		ind2 = PlayerPrefs.GetInt ("mycar", 0);
		if (isTut) {
			ind2 = 0;
		}
		bool unlocked = true;
		skinsunlocked = PlayerPrefs.GetString ("myskins");
		// myskins holds one character per skin index, with '1' meaning owned; "1101" makes index 2
		// locked. The string must be at least ind2+1 characters long.
		unlocked = (skinsunlocked.ToCharArray () [ind2] == '1');
		if (isTut) {
			unlocked = true;
		}
		// The Player's first child is taken to be the current skin. Destroy only takes effect at
		// the end of the frame, so SetAsFirstSibling below is what puts the new skin at index 0
		// for the next call.
		Destroy (GameObject.FindGameObjectWithTag ("Player").transform.GetChild (0).gameObject);
		// Loads the prefab by index, e.g. index 7 loads "skins/skin7".
		GameObject newskin = (GameObject)Instantiate (Resources.Load ("skins/skin" + ind2.ToString ()));
		newskin.transform.parent = GameObject.FindGameObjectWithTag ("Player").transform;
		newskin.transform.localPosition = Vector3.zero;
		newskin.transform.localRotation = Quaternion.identity;
		newskin.transform.SetAsFirstSibling ();
		// Cleared here; only indexes 11, 12 and 14 set it back to true below.
		myMan.nop = false;
		GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().Stop ();

		if (!isTut) {
			// A saved escaped_<index> count of at least 1 turns the status image green. Each
			// language writes to its own child: 0 English, 1 Turkish, 2 Arabic through setAr.
			if (PlayerPrefs.GetInt ("escaped_" + ind2.ToString (), 0) >= 1) {
				GameObject.Find ("esca_status").GetComponent<UnityEngine.UI.Image> ().color = Color.green;
				if (isEnglish) {
					GameObject.Find ("esca_status").transform.GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = "Escaped";
				}
				if (isTurkish) {
					GameObject.Find ("esca_status").transform.GetChild (1).GetComponent<UnityEngine.UI.Text> ().text = "KURTULDUN";
				}
				if (isArabic) {
					GameObject.Find ("esca_status").transform.GetChild (2).GetComponent<setAr> ().t = "هربت";
					GameObject.Find ("esca_status").transform.GetChild (2).GetComponent<setAr> ().manSet2 ();
				}
			} else {
				GameObject.Find ("esca_status").GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				if (isEnglish) {
					GameObject.Find ("esca_status").transform.GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = "Trapped";
				}
				if (isTurkish) {
					GameObject.Find ("esca_status").transform.GetChild (1).GetComponent<UnityEngine.UI.Text> ().text = "YAKALANDIN";
				}
				if (isArabic) {
					GameObject.Find ("esca_status").transform.GetChild (2).GetComponent<setAr> ().t = "لم تهرب";
					GameObject.Find ("esca_status").transform.GetChild (2).GetComponent<setAr> ().manSet2 ();
				}
			}
		}


		// Indexes not listed in any branch keep the clip and volume already on the source.
		if (ind2 == 0 || ind2 == 1 || ind2 == 2 || ind2 == 6 || ind2 == 9 || ind2 == 10) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().clip = clip_car;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().volume = 0.075f;
			myMan.nop = false;
		} else if (ind2 == 3 || ind2 == 4 || ind2 == 5 || ind2 == 7 || ind2 == 8 || ind2 == 13 || ind2 == 15) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().clip = clip_bus;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().volume = 0.25f;
			myMan.nop = false;
		} else if (ind2 == 24 || ind2 == 22) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().clip = clip_heli;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().volume = 0.55f;
		} else if (ind2 == 17 || ind2 == 18) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().clip = clip_space;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().volume = 0.45f;
		} else if (ind2 == 11) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().clip = clip_ice;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().volume = 0.45f;
			myMan.nop = true;
		} else if (ind2 == 12) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().clip = clip_amb;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().volume = 0.4f;
			myMan.nop = true;
		} else if (ind2 == 14) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().clip = clip_fire;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().volume = 0.45f;
			myMan.nop = true;
		} else if (ind2 == 16) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().clip = clip_cart;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().volume = 0.65f;
		} else if (ind2 == 19 || ind2 == 20 || ind2 == 21 || ind2 == 23) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().clip = clip_tank;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().volume = 0.1f;

		}
		// The base volume is scaled by the SFX setting, e.g. bus 0.25 × 0.8 gives 0.2.
		GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().volume *= SoundManager.GetVolumeSFX ();
		GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().Play ();

		if (!unlocked) {
			doc1 ();
			// Child 1 of the skin carries the body renderers; those tagged "leave" are not tinted,
			// and the others get a dark translucent Diffuse material.
			if (newskin.transform.GetChild (1).GetComponent<Renderer> ()) {
				newskin.transform.GetChild (1).GetComponent<Renderer> ().material.shader = Shader.Find ("Diffuse");
				newskin.transform.GetChild (1).GetComponent<Renderer> ().material.color = new Color (.25f, .25f, .25f, .25f);

			}
			if (newskin.transform.GetChild (1).childCount > 0) {
				foreach (Renderer r in newskin.transform.GetChild (1).GetComponentsInChildren<Renderer>()) {
					if (!r.CompareTag ("leave")) {
						r.material.shader = Shader.Find ("Diffuse");
						r.material.color = new Color (.25f, .25f, .25f, .25f);
					}
				}
			}

			// skinprices, skinprices2, skinprices3 and the text arrays are indexed by ind2, so
			// each must cover every skin index.
			GameObject.Find ("Button_p4").transform.FindChild ("p").GetComponent<UnityEngine.UI.Text> ().text = skinprices [ind2].ToString ();
			GameObject.Find ("Button_p4").transform.FindChild ("Button_p4m").FindChild ("p").GetComponent<UnityEngine.UI.Text> ().text = skinprices2 [ind2].ToString ();
			// The second price button is hidden for index 0, or while the "skyline 00" count is
			// below 4.
			if (ind2 == 0 || PlayerPrefs.GetInt ("skyline 00", 0) < 4) {
				GameObject.Find ("Button_p4").transform.FindChild ("Button_p4m").gameObject.SetActive (false);
			}
			// Progress is the saved count over skinprices3, capped at 1. "00" pads the key, so
			// index 5 reads "skyline 05"; a count of 3 against 6 gives 0.5, and 9 against 6 gives
			// 1.
			GameObject.Find ("Button_p4").transform.FindChild ("ss").GetComponent<UnityEngine.UI.Slider> ().value = Mathf.Min (1f, (PlayerPrefs.GetInt ("skyline " + ind2.ToString ("00"))) * 1f / skinprices3 [ind2]);
			if (isEnglish) {
				GameObject.Find ("Button_p4").transform.FindChild ("Texte").GetComponent<UnityEngine.UI.Text> ().text = skinprices4 [ind2];
			}
			if (isTurkish) {
				GameObject.Find ("Button_p4").transform.FindChild ("Textr").GetComponent<UnityEngine.UI.Text> ().text = skinprices4tr [ind2];
			}
			if (isArabic) {
				GameObject.Find ("Button_p4").transform.FindChild ("Texta").GetComponent<setAr> ().t = skinprices4ar [ind2];
				GameObject.Find ("Button_p4").transform.FindChild ("Texta").GetComponent<setAr> ().manSet ();
			}
			// isun records whether the panel is shown, so p4in and p4out play only when that state
			// changes.
			if (!isun) {
				GameObject.Find ("Button_p4").GetComponent<Animator> ().Play ("p4in");
				isun = true;
			}
			// Start stays disabled while the selected skin is locked.
			GameObject.Find ("Button_Start").GetComponent<UnityEngine.UI.Button> ().interactable = false;
		} else {
			doc2 ();
			if (isun) {
				GameObject.Find ("Button_p4").GetComponent<Animator> ().Play ("p4out");
				isun = false;
			}
			GameObject.Find ("Button_Start").GetComponent<UnityEngine.UI.Button> ().interactable = true;
			if (newskin.transform.GetChild (1).GetComponent<Renderer> ()) {
				newskin.transform.GetChild (1).GetComponent<Renderer> ().material.shader = Shader.Find ("Mobile/Diffuse");
			}
			if (newskin.transform.GetChild (1).childCount > 0) {
				foreach (Renderer r in newskin.transform.GetChild (1).GetComponentsInChildren<Renderer>()) {
					if (!r.CompareTag ("leave")) {
						r.material.shader = Shader.Find ("Mobile/Diffuse");
					}
				}
			}

		}
		// Flag data is read only outside the tutorial, before setflag runs.
		if (!isTut) {
			flagunlocked = PlayerPrefs.GetString ("myflags");
			flagmat = GameObject.Find ("flagPlane").GetComponent<Renderer> ().material;
		}

		// After the skin swap the car controller is refreshed with setch and then a direct
		// OnEnable call.
		FindObjectOfType<UnitySampleAssets.Vehicles.Car.CarController> ().setch ();
		FindObjectOfType<UnitySampleAssets.Vehicles.Car.CarController> ().OnEnable ();
		setflag ();
	}

	private void deac ()
	{
	}

	/// <summary>
	/// Each language list is active only while its flag is set, so switching hides the other two.
	/// </summary>
	private void switchLang ()
	{
		foreach (GameObject g in enz) {
			g.SetActive (isEnglish);
		}
		foreach (GameObject g in arz) {
			g.SetActive (isArabic);
		}
		foreach (GameObject g in trz) {
			g.SetActive (isTurkish);
		}
		// On game over this hides indGas and calls puthint.
		if (myMan.gameOver) {
			GameObject.Find ("indGas").SetActive (false);
			myMan.puthint ();
		}
		// Returns early when the panel is absent or the texts are not loaded, which also skips the
		// mission or tutorial refresh at the end.
		if (GameObject.Find ("Button_p4") == null || skinprices4 == null) {
			return;
		}
		if (isEnglish) {
			GameObject.Find ("Button_p4").transform.FindChild ("Texte").GetComponent<UnityEngine.UI.Text> ().text = skinprices4 [ind2];
		}
		if (isTurkish) {
			GameObject.Find ("Button_p4").transform.FindChild ("Textr").GetComponent<UnityEngine.UI.Text> ().text = skinprices4tr [ind2];
		}
		if (isArabic) {
			GameObject.Find ("Button_p4").transform.FindChild ("Texta").GetComponent<setAr> ().t = skinprices4ar [ind2];
			GameObject.Find ("Button_p4").transform.FindChild ("Texta").GetComponent<setAr> ().manSet2 ();
		}

		// The escape status is rewritten only while oth is not at unit scale.
		if (oth.GetComponent<RectTransform> ().localScale != Vector3.one) {
			if (PlayerPrefs.GetInt ("escaped_" + ind2.ToString (), 0) >= 1) {
				GameObject.Find ("esca_status").GetComponent<UnityEngine.UI.Image> ().color = Color.green;
				if (isEnglish) {
					GameObject.Find ("esca_status").transform.GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = "Escaped";
				}
				if (isTurkish) {
					GameObject.Find ("esca_status").transform.GetChild (1).GetComponent<UnityEngine.UI.Text> ().text = "KURTULDUN";
				}
				if (isArabic) {
					GameObject.Find ("esca_status").transform.GetChild (2).GetComponent<setAr> ().t = "هربت";
					GameObject.Find ("esca_status").transform.GetChild (2).GetComponent<setAr> ().manSet2 ();
				}
			} else {
				GameObject.Find ("esca_status").GetComponent<UnityEngine.UI.Image> ().color = Color.white;
				if (isEnglish) {
					GameObject.Find ("esca_status").transform.GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = "Trapped";
				}
				if (isTurkish) {
					GameObject.Find ("esca_status").transform.GetChild (1).GetComponent<UnityEngine.UI.Text> ().text = "YAKALANDIN";
				}
				if (isArabic) {
					GameObject.Find ("esca_status").transform.GetChild (2).GetComponent<setAr> ().t = "لم تهرب";
					GameObject.Find ("esca_status").transform.GetChild (2).GetComponent<setAr> ().manSet2 ();
				}
			}
		}


		if (!isTut) {
			setupMissions ();
		} else {
			// In the tutorial the current step is replayed when currTut is 0 or more.
			if (FindObjectOfType<UnitySampleAssets.Vehicles.Car.tutmanager> ().currTut > -1) {
				StartCoroutine (FindObjectOfType<UnitySampleAssets.Vehicles.Car.tutmanager> ().handlem (FindObjectOfType<UnitySampleAssets.Vehicles.Car.tutmanager> ().currTut));
			}
		}
	}

	public void doinfo (int typea)
	{
		// Type 3 and VR show nothing. Otherwise an infopre copy is spawned from otherpool, and the
		// text for the active language goes to child 0's child 0, 1 or 2.
		if (typea == 3 || isVR) {
			return;
		}
		texter = otherpool.Spawn (infopre);
		if (isEnglish) {
			texter.GetChild (0).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = eninfo [typea];
		} else if (isArabic) {
			texter.GetChild (0).GetChild (1).GetComponent<setAr> ().t = arinfo [typea];
			texter.GetChild (0).GetChild (1).GetComponent<setAr> ().manSet ();
		} else if (isTurkish) {
			texter.GetChild (0).GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = trinfo [typea];
		}
	}

	/// <summary>
	/// k selects one of the three missions, 0 to 2, and also indexes the notification texts.
	/// </summary>
	public void finmiss (int k)
	{
		if (isTut)
			return;
		missdoz [k] = true;
		// The array is copied into three bools and then into "1"/"0" characters, so missions 0 and
		// 2 done saves "101".
		missdo1 = missdoz [0];
		missdo2 = missdoz [1];
		missdo3 = missdoz [2];
		if (missdo1) {
			misst1 = "1";
		} else {
			misst1 = "0";
		}
		if (missdo2) {
			misst2 = "1";
		} else {
			misst2 = "0";
		}
		if (missdo3) {
			misst3 = "1";
		} else {
			misst3 = "0";
		}
		PlayerPrefs.SetString ("mission_do", misst1 + misst2 + misst3);
		if (!isVR) {
			texter = otherpool.Spawn (notifypre);
			if (isEnglish) {
				texter.GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = entext [k];
			} else if (isArabic) {
				texter.GetChild (1).GetComponent<setAr> ().t = artext [k];
				texter.GetChild (1).GetComponent<setAr> ().manSet2 ();
			} else if (isTurkish) {
				texter.GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = trtext [k];
			}
		}
		// The reward uses the level before any increment, so at level 2 it is 1000 even when this
		// mission completes the set.
		int reward = misslev * 500;
		// With all three done the level rises, the flags reset to "000", and the new level is
		// uploaded with 3 as the second argument.
		if (missdo1 && missdo2 && missdo3) {
			misslev++;
			PlayerPrefs.SetInt ("mission_lev", misslev);
			PlayerPrefs.SetString ("mission_do", "000");
			SteamMan.UploadScore (misslev, 3);
		}
		// The reward sound plays only when the SFX volume is above zero.
		if (SoundManager.GetVolumeSFX () > 0) {
			SoundManager.PlaySFX("Reward 1");
		}
		// In VR the floating reward text and the mission list refresh are both skipped, though the
		// progress is still saved.
		if (!isVR) {
			texter = otherpool.Spawn (otherpool.prefabs ["Text"]);
			(texter).GetComponent<UnitySampleAssets.Vehicles.Car.textpresc> ().doer ("Mission! +", reward);
			setupMissions ();
		}
	}

}

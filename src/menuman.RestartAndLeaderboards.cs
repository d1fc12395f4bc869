/*
 * Restarts a run and drives the leaderboard screens for the menuman class. retr and retr2 put the
 * level, score, player car, skin, flag, object pools, camera, time scale and mission UI back to
 * their starting state. retr2 also first hides the showcase character and stops myMan.p2. showLB
 * marks the chosen tab and asks SteamMan for data; off standalone it also logs in to Facebook if
 * needed, then requests friend scores. GotScores passes the reply to ParseBoard, which stores a
 * target score and text in PlayerPrefs and fills the board rows only while inLB is set. nextlev
 * advances the level, opens fences and raises the heat.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Facebook.MiniJSON;
using Facebook.Unity;
using System.Linq;
using TwoPointFiveDSimplePopUps;
using UnitySampleAssets.ImageEffects;
using UnityEngine.UI;
using UnitySampleAssets.Vehicles.Car;
using PathologicalGames;
using DG.Tweening;
using System.Resources;

public partial class menuman : MonoBehaviour {

	/// <summary>
	/// Rating or declining stores 0 under "canrate" and rating also opens the store page; REMIND
	/// only logs, so the key is left as it was.
	/// </summary>
	private void OnRatePopUpClose(MNDialogResult result) {
		switch (result) {
		case MNDialogResult.RATED:
			PlayerPrefs.SetInt ("canrate", 0);
			Application.OpenURL("itms-apps://itunes.apple.com/app/idYOUR_APP_STORE_ID?mt=8");
			break;
		case MNDialogResult.REMIND:
			Debug.Log("Remind Option picked");
			break;
		case MNDialogResult.DECLINED:
			PlayerPrefs.SetInt ("canrate", 0);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// The product id is built from fac, so 2 asks for "coinpack2"; the purchaser is looked up on
	/// the object named "IAP" at each call.
	/// </summary>
	public void inappbuy(int fac){
		GameObject.Find ("IAP").GetComponent<CompleteProject.Purchaser> ().BuyConsumable("coinpack" + fac.ToString());
	}

	/// <summary>
	/// Full restart of a run. The steps run in one frame, so the Destroy calls below only take
	/// effect at the end of it, after the new objects already exist.
	/// </summary>
	private void retr(){

		myMan.myTimesc.refe = Time.time;
		myMan.mycount.refe = Time.time;

		GameObject.Find ("tohide").GetComponent<RectTransform> ().localScale = Vector3.one;
		GameObject.Find ("bg_gp").GetComponent<RectTransform> ().localScale = Vector3.one;

		// Drops a playReward4 call still pending from the previous run so it cannot fire into the
		// new one.
		CancelInvoke ("playReward4");

		setupMissions ();
		myFollow.doere ();

		Transform myplayer = GameObject.FindGameObjectWithTag ("Player").transform;
		// The tagged list is taken before _wof and _wor are instantiated below, so the fresh
		// copies are not destroyed with the old ones.
		foreach (GameObject g in GameObject.FindGameObjectsWithTag ("_wo")) {
			Destroy (g.gameObject);
		}
		// Level is set to 1 both here and on myMan, and the multiplier base goes back to 1, the
		// value nextlev counts up from.
		myMan.lives = 0;
		myMan.curlev = 1;
		curlev = 1;
		myP.mult_base = 1;
		myP.mul = 0;
		myP.mypoints = 0;

		Instantiate (_wof);
		Instantiate (_wor);

		myplayer.SendMessage ("Reset");

		if (!standalone) {
			GameObject.Find ("PauseButton").GetComponent<Image> ().enabled = true;
		}
		skipb.enabled = false;
		heartb.enabled = false;
		shotb.enabled = false;

		// do your setup for the player here, putting the state back to how it was at
		//	the start of the game/minigame
		PoolManager.Pools ["Cars"].DespawnAll ();
		PoolManager.Pools ["Sand"].DespawnAll ();
		PoolManager.Pools ["Zombies"].DespawnAll ();
		PoolManager.Pools ["Particles"].DespawnAll ();
		PoolManager.Pools ["Other"].DespawnAll ();

		// Every restart puts the car at the same fixed spot with no rotation.
		myplayer.position = new Vector3(-97.6f, 0, -105.2f);
		myplayer.rotation = Quaternion.identity;

		// Child 0 is taken to be the current skin. Destroy is deferred, so SetAsFirstSibling is
		// what makes the new skin child 0 at once and lets the next restart find it there. With
		// ind2 = 3 the prefab loaded is "skins/skin3".
		Destroy (myplayer.GetChild (0).gameObject);
		GameObject newskin = Instantiate (Resources.Load ("skins/skin" + ind2)	as GameObject);
		newskin.transform.parent = myplayer;

		newskin.transform.localPosition = Vector3.zero;
		newskin.transform.localRotation = Quaternion.identity;
		newskin.transform.SetAsFirstSibling ();

		// The flag texture is loaded as "flags/flags" plus ind1, and setflag runs 0.02 s later
		// rather than in this frame.
		flagunlocked = PlayerPrefs.GetString ("myflags");
		flagmat = GameObject.Find ("flagPlane").GetComponent<Renderer> ().material;
		flagmat.mainTexture = Resources.Load ("flags/flags" + ind1) as Texture;
		FindObjectOfType<CarController> ().setch ();
		FindObjectOfType<CarController> ().OnEnable ();
		Invoke ("setflag", 0.02f);
		myplayer.FindChild ("burning").gameObject.SetActive (false);

		// Start is called directly to rerun the gas meter's setup for the new run.
		FindObjectOfType<gasmetersc> ().Start ();

		if (!isVR) {
			Camera.main.GetComponent<Blur> ().enabled = false;
		}


		// did1 and did2 are the flags nextlev sets on reaching levels 2 and 3, so they must be
		// cleared here with the hit flag.
		myplayer.GetComponent<CarController> ().didHit = false;
		myplayer.GetComponent<player_collision2> ().did1 = false;
		myplayer.GetComponent<player_collision2> ().did2 = false;
		myplayer.GetComponent<player_collision2> ().doOnce = true;
		myMan.didStart = true;
		myMan.gameOver = false;
		myplayer.GetComponent<Rigidbody> ().mass = 1;
		myMan.isRock = false;

		SoundManager.Play (s3, true);

		// The buttons are hidden by scaling to zero, and CAA tweens the camera offset 0.1 s later.
		mybutts.localScale = Vector3.zero; 
		Invoke ("CAA", 0.1f);
		if (!isVR) {
			ShortcutExtensions.DOFieldOfView (Camera.main, 60, 1);
		}
		coll2.doOnce = true;

		GameObject.Find ("bluep1").GetComponent<Animator> ().Play ("bp1_out");

		inpause = false;
		// The slow and fast motion calls are cancelled before the time scale is reset so none can
		// change it afterwards. fixedDeltaTime becomes 1 / 50 = 0.02 s, which is 50 physics steps
		// per second.
		CancelInvoke ("slowmo");
		CancelInvoke ("fastmo");
		Time.timeScale = 1;
		Time.fixedDeltaTime = Time.timeScale / 50f;

		myMan.w1 ();
		myMan.w2 ();

		foreach (powerButt p in powerz) {
			p.ss1 ();
		}

		// Each mission panel plays its enter animation from normalized time 0 at speed 0.75, so it
		// restarts even if it was mid-play.
		tk1ani.speed = 0.75f;
		tk2ani.speed = 0.75f;
		tk3ani.speed = 0.75f;

		tk1ani.Play ("missionenter", -1, 0);
		tk2ani.Play ("missionenter2", -1, 0);
		tk3ani.Play ("missionenter3", -1, 0);

		// The decoy object is removed and myMan's decoy flag cleared together.
		Destroy (GameObject.FindGameObjectWithTag ("Decoy"));
		myMan.isDecoy = false;
		myplayer.GetComponent<AudioSource> ().enabled = true;

		myL.init ();
		myL.en ();

		myMan.AA ();
		myMan.AA2 ();
	}
	/// <summary>
	/// Same reset as retr, for a restart from the showcase state. It also hides the showcase
	/// character, stops and unloads myMan.p2, calls changeS("0") and hides Canv1. It leaves shotb,
	/// the bluep1 animation and inpause alone, and it turns off Blur with no VR check.
	/// </summary>
	private void retr2(){
		if (!isVR) {
			Transform mychar = GameObject.Find ("char2").transform.GetChild (0);
			// Only an active character is touched. Toggling from active sets it inactive, puts it
			// back at its parent's origin and flips isEn on the drivearound parent.
			if (mychar.gameObject.activeSelf) {
				mychar.gameObject.SetActive (!mychar.gameObject.activeSelf);
				mychar.localPosition = Vector3.zero;
				mychar.parent.GetComponent<drivearound> ().isEn = !mychar.parent.GetComponent<drivearound> ().isEn;
			}
		} else {
			// In VR the character is moved to (0, 2, 0) before being deactivated.
			if (charz.gameObject.activeSelf) {
				charz.transform.position = new Vector3 (0, 2, 0);
				charz.gameObject.SetActive (!charz.gameObject.activeSelf);

			}
		}


		myMan.p2.Stop ();
		myMan.p2.UnLoad ();



		Invoke ("CAA", 0.1f);

		myMan.myTimesc.refe = Time.time;
		myMan.mycount.refe = Time.time;

		GameObject.Find ("tohide").GetComponent<RectTransform> ().localScale = Vector3.one;
		GameObject.Find ("bg_gp").GetComponent<RectTransform> ().localScale = Vector3.one;

		CancelInvoke ("playReward4");

		setupMissions ();
		myFollow.doere ();




		Transform myplayer = GameObject.FindGameObjectWithTag ("Player").transform;


		myplayer.GetComponent<AudioSource> ().enabled = true;
		myplayer.SendMessage ("Reset");

		CancelInvoke ("slowmo");
		CancelInvoke ("fastmo");

		foreach (GameObject g in GameObject.FindGameObjectsWithTag ("_wo")) {
			Destroy (g.gameObject);
		}
		myMan.lives = 0;
		myMan.curlev = 1;
		curlev = 1;
		myP.mult_base = 1;
		myP.mul = 0;
		myP.mypoints = 0;

		Instantiate (_wof);
		Instantiate (_wor);

		if (!standalone) {
			GameObject.Find ("PauseButton").GetComponent<Image> ().enabled = true;
		}
		skipb.enabled = false;
		heartb.enabled = false;

		coll2.doOnce = true;
		myplayer.GetComponent<player_collision2> ().did1 = false;
		myplayer.GetComponent<player_collision2> ().did2 = false;

		// do your setup for the player here, putting the state back to how it was at
		//	the start of the game/minigame
		PoolManager.Pools ["Cars"].DespawnAll ();
		PoolManager.Pools ["Sand"].DespawnAll ();
		PoolManager.Pools ["Zombies"].DespawnAll ();
		PoolManager.Pools ["Particles"].DespawnAll ();
		PoolManager.Pools ["Other"].DespawnAll ();

		myplayer.position = new Vector3(-97.6f, 0, -105.2f);
		myplayer.rotation = Quaternion.identity;

		Destroy (myplayer.GetChild (0).gameObject);
		GameObject newskin = Instantiate (Resources.Load ("skins/skin" + ind2)	as GameObject);
		newskin.transform.parent = myplayer;

		newskin.transform.localPosition = Vector3.zero;
		newskin.transform.localRotation = Quaternion.identity;
		newskin.transform.SetAsFirstSibling ();

		flagunlocked = PlayerPrefs.GetString ("myflags");
		flagmat = GameObject.Find ("flagPlane").GetComponent<Renderer> ().material;
		flagmat.mainTexture = Resources.Load ("flags/flags" + ind1) as Texture;
		FindObjectOfType<CarController> ().setch ();
		FindObjectOfType<CarController> ().OnEnable ();
		Invoke ("setflag", 0.02f);
		myplayer.FindChild ("burning").gameObject.SetActive (false);
		FindObjectOfType<gasmetersc> ().Start ();



		Time.timeScale = 1;
		Time.fixedDeltaTime = Time.timeScale / 50f;
		Camera.main.GetComponent<Blur> ().enabled = false;
		myplayer.GetComponent<CarController> ().didHit = false;

		myMan.didStart = true;
		myMan.gameOver = false;
		myplayer.GetComponent<Rigidbody> ().mass = 1;
		myMan.isRock = false;

		SoundManager.Play (s3, true);
		changeS ("0");

		mybutts.localScale = Vector3.zero; 

		myMan.w1 ();
		myMan.w2 ();

		foreach (powerButt p in powerz) {
			p.ss1 ();
		}
		if (!isVR) {
			ShortcutExtensions.DOFieldOfView (Camera.main, 60, 1);
		}
		tk1ani.speed = 0.75f;
		tk2ani.speed = 0.75f;
		tk3ani.speed = 0.75f;

		tk1ani.Play ("missionenter", -1, 0);
		tk2ani.Play ("missionenter2", -1, 0);
		tk3ani.Play ("missionenter3", -1, 0);
		Destroy (GameObject.FindGameObjectWithTag ("Decoy"));
		myMan.isDecoy = false;
		myplayer.GetComponent<AudioSource> ().enabled = true;

		myL.init ();
		myL.en ();

		myMan.AA ();
		myMan.AA2 ();
		Canv1.SetActive (false);
	}

	/// <summary>
	/// Tweens the follow camera's offset to offset2 over 0.5 s with InOutSine easing; in VR nothing
	/// is tweened.
	/// </summary>
	private void CAA(){
		if (!isVR) {
			DOTween.To (() => myFollow.offset, x => myFollow.offset = x, myFollow.offset2, 0.5f).SetEase (Ease.InOutSine);
		}
	}

	/// <summary>
	/// Reopens the previous menu: with prevb 2 this calls handleb("menI2").
	/// </summary>
	public void pressBlack(){
		handleb ("menI" + prevb);
	}

	/// <summary>
	/// The two scope buttons swap which one is interactable; the non-interactable one marks the
	/// active scope. The tab in SteamMan.LB_show is then reloaded under that scope.
	/// </summary>
	public void switLB(){
		if (!GameObject.Find ("3").transform.FindChild ("ImageLB").FindChild ("Button3_glo").GetComponent<Button> ().interactable) {
			GameObject.Find ("3").transform.FindChild ("ImageLB").FindChild ("Button3_glo").GetComponent<Button> ().interactable = true;
			GameObject.Find ("3").transform.FindChild ("ImageLB").FindChild ("Button3_fr").GetComponent<Button> ().interactable = false;
		} else {
			GameObject.Find ("3").transform.FindChild ("ImageLB").FindChild ("Button3_glo").GetComponent<Button> ().interactable = false;
			GameObject.Find ("3").transform.FindChild ("ImageLB").FindChild ("Button3_fr").GetComponent<Button> ().interactable = true;
		}
		showLB (SteamMan.LB_show);
	}

	/// <summary>
	/// All five tabs are enabled, then tab ind is disabled to show it as selected, so ind must be 0
	/// to 4. With the global button non-interactable the data comes from GetLBData1, otherwise from
	/// GetLBData2.
	/// </summary>
	public void showLB(int ind){
		GameObject.Find ("3").transform.FindChild ("tabs").GetChild (0).GetComponent<Button> ().interactable = true;
		GameObject.Find ("3").transform.FindChild ("tabs").GetChild (1).GetComponent<Button> ().interactable = true;
		GameObject.Find ("3").transform.FindChild ("tabs").GetChild (2).GetComponent<Button> ().interactable = true;
		GameObject.Find ("3").transform.FindChild ("tabs").GetChild (3).GetComponent<Button> ().interactable = true;
		GameObject.Find ("3").transform.FindChild ("tabs").GetChild (4).GetComponent<Button> ().interactable = true;
		GameObject.Find ("3").transform.FindChild ("tabs").GetChild (ind).GetComponent<Button> ().interactable = false;
		if (!GameObject.Find ("3").transform.FindChild ("ImageLB").FindChild ("Button3_glo").GetComponent<Button> ().interactable) {
			SteamMan.LB_show = ind;
			SteamMan.GetLBData1 (ind);
		} else {
			SteamMan.LB_show = ind;
			SteamMan.GetLBData2 (ind);
		}
		if (!standalone) {
			if (!FB.IsLoggedIn) {
				var perms = new List<string> () {
					"public_profile",
					"user_friends"
				};
				// AuthCallback carries the flow on once the login finishes.
				FB.LogInWithReadPermissions (perms, AuthCallback);
			} else {


				aToken = AccessToken.CurrentAccessToken;

				// The preloader shown here is hidden by GotScores on error or by ParseBoard.
				FB.API ("/YOUR_FACEBOOK_APP_ID/scores?fields=score,user", HttpMethod.GET, GotScores);
				PostScore ();
				MNP.ShowPreloader ("Loading", "...");
			}
		}
	}

	/// <summary>
	/// The high score is rounded before posting: 12345.6 is sent as "12346". A call that is not a
	/// login reply asks for the permission it lacks.
	/// </summary>
	public void PostScore(ILoginResult result = null)
	{
		if (Facebook.Unity.AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
		{
			var scoreData = new Dictionary<string,string>();
			scoreData["score"] = (Mathf.RoundToInt (PlayerPrefs.GetFloat ("highScore", 0f))).ToString ();

			FB.API("/me/scores", HttpMethod.POST, null, scoreData);
		}
		else if (result == null)
		{
			var perms = new List<string>{"publish_actions"};
			// PostScore doubles as the login callback, so the post runs again once the publish
			// permission is granted; a declined request is not asked again.
			FB.LogInWithPublishPermissions(perms, PostScore);
		}
	}

	/// <summary>
	/// On success it sends the same requests as the logged-in branch of showLB; on cancel it goes
	/// back to menu "menI3" and hides the preloader.
	/// </summary>
	void AuthCallback (ILoginResult result) {
		if (FB.IsLoggedIn) {
			aToken = AccessToken.CurrentAccessToken;

			PostScore ();
			FB.API ("/YOUR_FACEBOOK_APP_ID/scores?fields=score,user", HttpMethod.GET, GotScores);
			MNP.ShowPreloader ("Loading", "...");
		} else {
			handleb ("menI3");
			Debug.Log ("User cancelled login");
			MNP.HidePreloader ();
		}
	}


	/// <summary>
	/// The picture is shown only when the reply has no error and carries a texture.
	/// </summary>
	void ProfilePhotoCallback(IGraphResult result) {
		if (string.IsNullOrEmpty(result.Error) && result.Texture != null) {
			GameObject.Find ("RawImagetar").GetComponent<RawImage> ().enabled = true;
			GameObject.Find ("RawImagetar").GetComponent<RawImage> ().texture = result.Texture;
		}
	}

	void GotScores(IResult result) {
		if (string.IsNullOrEmpty(result.Error)) {

			ParseBoard (result.RawResult);
		} else {
			MNP.HidePreloader ();
		}
	}
	/// <summary>
	/// Reads the scores reply: "data" is a list of entries, each with a "score" and a "user"
	/// holding "name" and "id". Entry i is shown as rank i + 1.
	/// </summary>
	void ParseBoard(string res) {
		Dictionary<string, object> diag = Json.Deserialize (res) as Dictionary<string, object>;
		List<System.Object> friends = new List<System.Object> ();
		friends = (List<System.Object>)diag ["data"];
		_friendCount = friends.Count;

		Debug.Log ("Found friends on FB, _friendCount ... " + _friendCount);
		// Nobody has posted a score yet: no target and no rows.
		if (_friendCount == 0) {
			MNP.HidePreloader ();
			return;
		}

		List<string> scoreVals = new List<string> ();
		List<string> scoreNames = new List<string> ();
		List<string> scoreIds = new List<string> ();

		// findMe starts at the entry count, meaning the player was not found; a matching user id
		// replaces it with that index.
		int findMe = _friendCount;
		aToken = AccessToken.CurrentAccessToken;
		for (int i = 0; i < _friendCount; ++i) {
			string scoreVal = getDataValueForKey ((Dictionary<string, object>)friends [i], "score");
			Dictionary<string, object> scoreData = (Dictionary<string, object>)friends [i];
			Dictionary<string, object> scoreUser = (Dictionary<string, object>)scoreData ["user"];
			scoreVals.Add (scoreVal);
			scoreNames.Add (scoreUser ["name"].ToString ());
			scoreIds.Add (scoreUser ["id"].ToString ());
			if (scoreUser ["id"].ToString () == aToken.UserId) {
				findMe = i;
			}
			
		}
		ppc = 0;
		uIds = new string[_friendCount];
		// The target is the entry just above the player, or the player himself when first. findMe
		// 3 gives index 2, findMe 0 gives index 0, and a missing player gives the last entry. The
		// score is divided by 1000, so 45000 becomes 45.
		myMan.mytar = float.Parse (scoreVals[Mathf.Max (0, findMe - 1)]) / 1000f;
		PlayerPrefs.SetFloat ("myFBtar", float.Parse (scoreVals[Mathf.Max (0, findMe - 1)]) / 1000f);

		Transform board = GameObject.Find ("ImageLB").transform;
		// The rank shown is one based; when the player is not in the list the field is blanked.
		if (findMe < _friendCount) {
			board.GetChild (1).GetChild (0).GetComponent<Text> ().text = (findMe + 1).ToString ();
		} else {
			board.GetChild (1).GetChild (0).GetComponent<Text> ().text = "";
		}

		TimeSpan t;
		int millisec;
		string answer;
		// The player's own name and score are shown only when he is in the list.
		if (findMe < _friendCount) {
			PlayerPrefs.SetString ("myFBName", scoreNames [findMe]);
			board.GetChild (1).GetChild (1).GetComponent<Text> ().text = scoreNames [findMe];
			// Scores are thousandths of a second shown as mm:ss.fff: 83456 gives 83.456 s, shown
			// as "01:23.456". TimeSpan.Minutes drops whole hours.
			t = TimeSpan.FromSeconds(float.Parse(scoreVals[findMe]) / 1000f);
			millisec = t.Milliseconds;
			answer = string.Format("{0:D2}:{1:D2}.{2:D3}", 
				t.Minutes, 
				t.Seconds, 
				millisec);
			board.GetChild (1).GetChild (2).GetComponent<Text> ().text = answer;
		}
	
		// Text for the target entry as "rank. name". findMe 3 gives "3. " and the name at index 2,
		// and findMe 0 gives "1. " and the first name.
		myMan.mytext = Mathf.Max (1,findMe).ToString () + ". " + scoreNames [Mathf.Max (0, findMe - 1)];
		PlayerPrefs.SetString ("myFBtext", Mathf.Max (1, findMe).ToString () + ". " + scoreNames [Mathf.Max (0, findMe - 1)]);

		// The target values above are stored even when the board is closed; only the rows wait for
		// inLB.
		if (!inLB) {
			return;
		}
		// At most ten rows are filled, in board children 2 to 11, and the player's row is coloured
		// white.
		for (int i = 0; i < Mathf.Min (_friendCount, 10) ; ++i) {
			t = TimeSpan.FromSeconds(float.Parse(scoreVals[i]) / 1000f);
			millisec = t.Milliseconds;
			answer = string.Format("{0:D2}:{1:D2}.{2:D3}", 
				t.Minutes, 
				t.Seconds, 
				millisec);
			board.GetChild (2 + i).GetChild (0).GetComponent<Text> ().text = (i + 1).ToString ();
			board.GetChild (2 + i).GetChild (1).GetComponent<Text> ().text = scoreNames [i];
			board.GetChild (2 + i).GetChild (2).GetComponent<Text> ().text = answer;
			if (i == findMe) {
				board.GetChild (2 + i).GetChild (0).GetComponent<Text> ().color = Color.white;
				board.GetChild (2 + i).GetChild (1).GetComponent<Text> ().color = Color.white;
				board.GetChild (2 + i).GetChild (2).GetComponent<Text> ().color = Color.white;
			}		
		}
		MNP.HidePreloader ();
	}



	/// <summary>
	/// Selects the global scope, loads tab 0 when the board is being opened, then flips inLB.
	/// </summary>
	public void createBoard2 () {
		GameObject.Find ("3").transform.FindChild ("ImageLB").FindChild ("Button3_glo").GetComponent<Button> ().interactable = false;
		GameObject.Find ("3").transform.FindChild ("ImageLB").FindChild ("Button3_fr").GetComponent<Button> ().interactable = true;
		if(!inLB){
			showLB (0);
		}
		inLB = !inLB;
	}

	/// <summary>
	/// Does nothing during the tutorial; scores are requested, with call3 as callback, only when
	/// Facebook is initialized and logged in.
	/// </summary>
	public void createBoard () {
		if (isTut) {
			return;
		}

		if (FB.IsInitialized && FB.IsLoggedIn) {
			FB.API("/v2.10/" + FB.AppId + "/scores?fields=score,user", HttpMethod.GET, call3);
			Debug.Log (FB.AppId);
		}

	}

	/// <summary>
	/// Level 2 plays s4 and every later level plays s5. Only levels 2 and 3 open fences, raise the
	/// heat and set flags, so above 3 just the sound plays.
	/// </summary>
	public void nextlev(){
		curlev++;
		if (curlev == 2) {
			SoundManager.Play(s4, true);
		} else {
			SoundManager.Play(s5, true);
		}
		if (curlev == 2) {
			GameObject.Find ("Fence1").GetComponent<fenceparsc> ().unwall ();
			GameObject.Find ("Fence2").GetComponent<fenceparsc> ().unwall ();
			// Heat is only raised, never lowered: at 4 it stays 4 and trHeat is not called.
			if (myMan.heatlev < 3) {
				myMan.heatlev = 3;
				myMan.trHeat ();
			}
			player_collision2 coll0 = FindObjectOfType<player_collision2> ();
			coll0.did1 = true;
			myL.d1 = true;
			myL.D1 ();
			
			myMan.curlev = 2;
			doinfo(1);
			// With retr's base of 1 the multiplier base reaches 2 at level 2 and 3 at level 3.
			FindObjectOfType<pointsc> ().mult_base += 1;
			FindObjectOfType<pointsc> ().hit (false);
		}
		if (curlev == 3) {
			GameObject.Find ("Fence3").GetComponent<fenceparsc> ().unwall ();
			GameObject.Find ("Fence4").GetComponent<fenceparsc> ().unwall ();
			if (myMan.heatlev < 5) {
				myMan.heatlev = 5;
				myMan.trHeat ();
			}
			player_collision2 coll0 = FindObjectOfType<player_collision2> ();
			coll0.did2 = true;
			myL.d2 = true;
			myL.D2 ();
			myMan.curlev = 3;
			doinfo(2);
			FindObjectOfType<pointsc> ().mult_base += 1;
			FindObjectOfType<pointsc> ().hit (false);
		}

	}

	void doinvite(){
		// The high score is kept in thousandths of a second and shown in seconds with three
		// decimals in the current culture: 12345.6 becomes "12.346".
		FB.AppRequest ("Try to last longer than me in the game Escape! My high score is " + (PlayerPrefs.GetFloat ("highScore") / 1000f).ToString("0.000") + " seconds.", null, null, null, null, null, null, null);
	}

	public void die(){
	}

	/// <summary>
	/// Hides the "_3_Button_pf" and "lure" children of menu 3 and shows its board at full scale.
	/// </summary>
	private void tester(){
		GameObject.Find ("Menu").transform.FindChild ("3").FindChild ("_3_Button_pf").gameObject.SetActive (false);
		GameObject.Find ("Menu").transform.FindChild ("3").FindChild ("lure").gameObject.SetActive (false);
		GameObject.Find ("Menu").transform.FindChild ("3").FindChild ("board").GetComponent<RectTransform> ().localScale = Vector3.one;
	}
	private void allmo(){isall = true;}

	private void nogho(){
		gameObject.layer = 10;
	}
}

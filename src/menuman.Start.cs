/*
 * Sets up the menu scene when the component starts. It initialises the Facebook SDK on mobile,
 * caches scene objects and UI components, and restores saved settings from PlayerPrefs: quality,
 * screen size, volumes, language, mission progress, and unlocked flags and skins. It then fills
 * the localized text, position and price tables. Many lookups are skipped when isTut is set, so
 * the same code serves a tutorial scene. Several steps are scheduled by name through Invoke so
 * they run after Start returns, and the final calls come only after every table and saved string
 * has been filled.
 */
using UnityEngine;
using ArabicSupport;


using Facebook;
using Facebook.Unity;
using UnityEngine.UI;
using UnitySampleAssets.Vehicles.Car;
public partial class menuman : MonoBehaviour {

	/// <summary>
	/// Unity calls Start once before the first frame update; later steps use fields assigned by
	/// earlier ones, so the order matters.
	/// </summary>
	void Start () {


		// Facebook setup happens only on Android and iPhone players; on other platforms FB is not
		// called from here.
		if (Application.platform ==RuntimePlatform.Android || Application.platform ==RuntimePlatform.IPhonePlayer) {

			if (!FB.IsInitialized) {
				// Initialize the Facebook SDK
				FB.Init(InitCallback, null);
			} else {
				// Already initialized, signal an app activation App Event
				if(FB.IsLoggedIn){
					PostScore(null);
				}
				FB.ActivateApp();
			}
		}

		myEventSystem=GameObject.Find("EventSystem");



		muhRoad = GameObject.Find ("RoadsMove");

		p = GameObject.Find ("Playback").GetComponent<MediaPlayerCtrl> ();




		p2 = GameObject.Find ("Playback2").GetComponent<MediaPlayerCtrl> ();





		// Only the first media player gets the OnReady handler; p2 is looked up but nothing is
		// subscribed to it.
		p.OnReady+= OnReady;

		if (!isTut) {
			// TOG runs half a second later by name through Invoke, by which time the two Toggle
			// references below have been found.
			Invoke ("TOG", 0.5f);


			t1Toggle = GameObject.Find ("Toggle1").GetComponent<Toggle> ();



			t2Toggle = GameObject.Find ("Toggle2").GetComponent<Toggle> ();
		}

		myFollow = FindObjectOfType<FollowTarget> ();

		Application.targetFrameRate = 60;



		// The quality level defaults to 1 when no preference has been saved.
		QualitySettings.SetQualityLevel (PlayerPrefs.GetInt ("Quality_Level", 1));








		// On first run the current screen size is stored, with 0 meaning "not saved yet". Later
		// runs reuse the stored values, so a lowered resolution never overwrites them.
		if (PlayerPrefs.GetInt ("screenw", 0) == 0) {



			PlayerPrefs.SetInt ("screenw", Screen.width);



			PlayerPrefs.SetInt ("screenh", Screen.height);
		}



		screenh = PlayerPrefs.GetInt ("screenh", 0);
		screenw = PlayerPrefs.GetInt ("screenw", 0);





		// On quality level 0 the game switches to fullscreen at half the stored size using integer
		// division, e.g. 1920x1080 becomes 960x540 and a height of 1081 becomes 540.
		if (PlayerPrefs.GetInt ("Quality_Level", 1) == 0) {
			Screen.SetResolution (screenw / 2, screenh / 2, true);
		}






		// Each language gets three quality labels in the same order, so one index selects the
		// matching label in any language.
		opst1 = new string[3];
		opst1 [0] = "LOW";
		opst1 [1] = "DEFAULT";
		opst1 [2] = "HIGH";

		opst1ar = new string[3];
		opst1ar[0] = "ﺔﻀﻔﺨﻨﻣ";
		opst1ar[1] = "ﺔﻄﺳﻮﺘﻣ";
		opst1ar[2] = "ﺔﻴﻟﺎﻋ";




		opst1tr = new string[3];
		opst1tr[0] = "DÜŞÜK";
		opst1tr[1] = "ORTA";
		opst1tr[2] = "YÜKSEK";


		opst2 = Screen.resolutions;





		if (!isTut) {
			stomov1 = GameObject.Find ("stomov").GetComponent<RawImage> ();

			SteamMan = FindObjectOfType<steamsc> ();




			// hidePages is delayed 0.75 s so it runs after Start returns. By then MenuM, assigned
			// further down, is set, and the Find calls that need those pages active have already
			// run.
			Invoke ("hidePages", 0.75f);




		} else {

			tutMan = FindObjectOfType<tutmanager> ();
		}






		// GameObject.Find returns only active objects, so the red image is located first and then
		// deactivated; reversing these steps would leave redrec null.
		redrec = GameObject.Find ("ImageRED");

		redrec.SetActive (false);





		if (!isTut) {

			GameObject.Find ("camrec2").GetComponent<UnityEngine.UI.Image> ().enabled = false;

		}




		fader = GameObject.Find ("Imagefdo").GetComponent<Animator> ();



		fader2 = GameObject.Find ("Imagefdo").GetComponent<Animator> ();






		if (!isTut) {
			men5 = GameObject.Find ("Menu").transform.FindChild ("5");




		}




		if (!isTut) {
			// Shows the unlocked count over the skin count as two-digit numbers; unlockedpp
			// defaults to 1, so 3 unlocked out of 25 displays "03/25".
			GameObject.Find ("unlohow").GetComponent<Text> ().text = PlayerPrefs.GetInt ("unlockedpp", 1).ToString ("00") + "/" + skinlen.ToString ("00");

		}


		Invoke ("fade1", 0.5f);


		if (!isTut) {
			heartb = GameObject.Find ("heartB").GetComponent<Image> ();

		}


		if (!isTut) {
			skipb = GameObject.Find ("skipButton").GetComponent<Image> ();


		}


		if (!isTut) {
			shotb = GameObject.Find ("shotB").gameObject.GetComponent<Image> ();



		}





		coll2 = FindObjectOfType<player_collision2> ();


		myP = FindObjectOfType<pointsc> ();





		if (!standalone && !isTut) {
			wierdb = GameObject.Find ("Buttonsdfs").GetComponent<Button> ();
		}








		// Every powerButt in the scene has ss1 called once during start-up.
		powerz = FindObjectsOfType<powerButt> ();




		foreach (powerButt power in powerz) {
			power.ss1 ();
		}





		btit = GameObject.Find ("Btitle");





		mymonz = FindObjectsOfType<moneysc2> ();




		// The Google interstitial is initialised and then loaded, and Chartboost caches one
		// interstitial and one rewarded video ahead of use.
		GoogleMobileAd.Init ();

		GoogleMobileAd.LoadInterstitialAd ();


		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);

		ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.GameOver);



		myL = FindObjectOfType<lightsc> ();




		setupinfo ();
		tk1ani = GameObject.Find ("tk12").GetComponent<Animator> ();
		tk2ani = GameObject.Find ("tk22").GetComponent<Animator> ();
		tk3ani = GameObject.Find ("tk32").GetComponent<Animator> ();


		if (!isTut) {
			tk1ani1 = GameObject.Find ("tk12 (1)").transform;



		}










		// Mission level defaults to 1. mission_do holds one character per mission, with '1'
		// meaning done, so the default "000" leaves all three open; the saved string must be at
		// least three characters long for the indexing below.
		misslev = PlayerPrefs.GetInt ("mission_lev",1);

		missdo = PlayerPrefs.GetString ("mission_do", "000");





		missdo1 =missdo.ToCharArray() [0] == '1';
		missdo2 =missdo.ToCharArray() [1] == '1';
		missdo3 =missdo.ToCharArray() [2] == '1';






		// The notification and info prefabs are taken by name from the "Other" pool and kept for
		// spawning later.
		otherpool=PathologicalGames.PoolManager.Pools["Other"];


		notifypre = otherpool.prefabs["mynotification"];


		infopre = otherpool.prefabs["info"];









		if (!isTut) {
			// setflag runs 0.02 s after Start returns, through Invoke by name.
			Invoke ("setflag", 0.02f);

		}




		MenuM = Canv1.transform.FindChild ("Menu");





		// Writing each volume back as its own value, defaulting to 1, creates the keys on first
		// run and leaves existing values unchanged afterwards.
		PlayerPrefs.SetFloat ("musicVOL", PlayerPrefs.GetFloat ("musicVOL", 1));
		PlayerPrefs.SetFloat ("sfxVOL", PlayerPrefs.GetFloat ("sfxVOL", 1));




		SoundManager.SetVolumeMusic (PlayerPrefs.GetFloat ("musicVOL", 1));


		SoundManager.SetVolumeSFX (PlayerPrefs.GetFloat ("sfxVOL", 1));









		// The OPLO sliders are set from the saved values so they match the volumes just applied to
		// SoundManager.
		if (SoundManager.GetVolumeSFX () > 0) {
			GameObject.Find ("OPLO").transform.FindChild ("Slidersfx1").GetComponent<Slider> ().value = PlayerPrefs.GetFloat ("sfxVOL", 1);
		} else {
			GameObject.Find ("OPLO").transform.FindChild ("Slidersfx1").GetComponent<Slider> ().value = PlayerPrefs.GetFloat ("sfxVOL", 1);
		}






		if (SoundManager.GetVolumeMusic () > 0) {
			GameObject.Find ("OPLO").transform.FindChild ("Slidersfx").GetComponent<Slider> ().value = PlayerPrefs.GetFloat ("musicVOL", 1);
		} else {
			GameObject.Find ("OPLO").transform.FindChild ("Slidersfx").GetComponent<Slider> ().value = PlayerPrefs.GetFloat ("musicVOL", 1);
		}









		oth = Canv1.transform.FindChild ("Menu").FindChild ("1").FindChild ("Other");




		mybutts = GameObject.Find ("bottom").GetComponent<RectTransform> ();







		SoundManager.Play (s1, true);





		// Each moneysc2 collected earlier has xUpdate called once.
		foreach (moneysc2 m in mymonz) {
			m.xUpdate ();
		}


		st1 = GameObject.Find ("sto1");


		// All three language flags are cleared first so that lang 1, 2 or 3 sets exactly one of
		// them. lang defaults to 1 (English), and any other saved value leaves all three false.
		isEnglish = false;
		isArabic = false;
		isTurkish=false;






		if (PlayerPrefs.GetInt ("lang", 1) == 1) {
			isEnglish = true;
		} else if (PlayerPrefs.GetInt ("lang", 1) == 2) {
			isArabic = true;

		} else if (PlayerPrefs.GetInt ("lang", 1) == 3) {
			isTurkish = true;
		}





		// Objects tagged en, ar and tr are collected before switchLang is called.
		enz = GameObject.FindGameObjectsWithTag ("en");

		arz = GameObject.FindGameObjectsWithTag ("ar");

		trz = GameObject.FindGameObjectsWithTag ("tr");




		switchLang ();




		if (!isTut) {
			setupMissions ();
		}





		// Each of these tables has seven entries, kept parallel by index across t_pos/t_rot,
		// b1_pos/b1_rot and b2_pos/b2_rot.
		t_pos = new Vector2[7];
		t_pos [0] = new Vector2 (153.0f, 252.0f);
		t_pos [1] = new Vector2 (153.0f, -42.0f);
		t_pos [2] = new Vector2 (-194.0f, 13.0f);
		t_pos [3] = new Vector2 (-18.0f, 37.0f);
		t_pos [4] = new Vector2 (-155.0f, -19.0f);
		t_pos [5] = new Vector2 (-208.0f, -42.0f);
		t_pos [6] = new Vector2 (-122.0f, -100.0f);



		t_rot = new float[7];
		t_rot [0] = 0;
		t_rot [1] = -3;
		t_rot [2] = -3.7f;
		t_rot [3] = 0;
		t_rot [4] = 10;
		t_rot [5] = 2.9f;
		t_rot [6] = -9;





		b1_pos = new Vector2[7];

		b1_pos [0] = new Vector2 (1806f, -203f);
		b1_pos [1] = new Vector2 (1006f, -203f);
		b1_pos [2] = new Vector2 (593f, -203f);
		b1_pos [3] = new Vector2 (872f, 544f);
		b1_pos [4] = new Vector2 (977f, 26f);
		b1_pos [5] = new Vector2 (1056f, 40f);
		b1_pos [6] = new Vector2 (195f, 864f);


		b2_pos = new Vector2[7];



		b2_pos [0] = new Vector2 (-1180.9f, 13f);
		b2_pos [1] = new Vector2 (-338f, 13f);
		b2_pos [2] = new Vector2 (-1190f, 13f);
		b2_pos [3] = new Vector2 (-123f, -208f);
		b2_pos [4] = new Vector2 (-335f, -181);
		b2_pos [5] = new Vector2 (-116.2585f, -193.8872f);
		b2_pos [6] = new Vector2 (-52f, -332);





		b1_rot = new float[7];



		b1_rot [0] = 74.31966f;
		b1_rot [1] = 74.31966f;
		b1_rot [2] = 74.31966f;


		b1_rot [3] = 133f;
		b1_rot [4] = 100;
		b1_rot [5] = 100;
		b1_rot [6] = 171.12f;




		b2_rot = new float[7];



		b2_rot [0] = 74.31966f;
		b2_rot [1] = 74.31966f;
		b2_rot [2] = 74.31966f;
		b2_rot [3] = 99.53591f;
		b2_rot [4] = 100;
		b2_rot [5] = 141.8882f;
		b2_rot [6] = 171.12f;






		// Index i of these challenge texts pairs with skinprices3[i] and with the Turkish and
		// Arabic arrays below. Every skin table writes up to index 24, so skinlen must be at least
		// 25.
		skinprices4= new string[skinlen];
		skinprices4[0] = "Finish first 4 Tutorials";
		skinprices4[1] = "Use all powerups";
		skinprices4[2] = "crash 1000 cars";
		skinprices4[3] = "Spawn 250 zombies";
		skinprices4[4] = "Perform 500 close calls";
		skinprices4[5] = "Go through 500 shortcuts";
		skinprices4[6] = "Perform 500 doughnuts";
		skinprices4[7] = "Last a cumulative 3 hours";
		skinprices4[8] = "Complete 1000 runs";
		skinprices4[9] = "Use 200 powerups";
		skinprices4[10] = "crash 5000 cars";
		skinprices4[11] = "Spawn 1250 zombies";
		skinprices4[12] = "Perform 2500 close calls";
		skinprices4[13] = "Perform 3500 close calls";
		skinprices4[14] = "Destroy 10000 cars";
		skinprices4[15] = "Spawn 5000 zombies";
		skinprices4[16] = "Reach Level 20";
		skinprices4[17] = "2,000,000 cumulative points";
		skinprices4[18] = "Complete 1500 runs";
		skinprices4[19] = "Last a cumulative 6 hours";
		skinprices4[20] = "Go through 2000 shortcuts";
		skinprices4[21] = "Collect 5000 zombies";
		skinprices4[22] = "Perform 5000 close calls";
		skinprices4[23] = "Fire 1000 Turret shots";
		skinprices4[24] = "Unlock all other cars";





		skinprices4tr= new string[skinlen];
		skinprices4tr[0] = "İlk 4 Eğitim Dersini Bitir";
		skinprices4tr[1] = "Tüm destek kuvvetleri kullan";
		skinprices4tr[2] = "1000 arabaya çarp";
		skinprices4tr[3] = "250 zombi çıkar";
		skinprices4tr[4] = "500 polis tampon tozu al";
		skinprices4tr[5] = "500 kez kestirmeden kaç";
		skinprices4tr[6] = "500 kez ultra patinaj çek";
		skinprices4tr[7] = "Toplam 3 saat hayatta kal";
		skinprices4tr[8] = "1000 kez firar et";
		skinprices4tr[9] = "200 destek kuvvet kullan";
		skinprices4tr[10] = "5000 arabaya çarp";
		skinprices4tr[11] = "1250 zombi çıkar";
		skinprices4tr[12] = "2500 polis tampon tozu al";
		skinprices4tr[13] = "3500 polis tampon tozu al";
		skinprices4tr[14] = "10000 arabaya çarp";
		skinprices4tr[15] = "5000 zombi çıkar";
		skinprices4tr[16] = "20 bölüme ulaş";
		skinprices4tr[17] = "Toplam 2.000.000 puan yap";
		skinprices4tr[18] = "1500 oyun oyna";
		skinprices4tr[19] = "Toplam 6 saat hayatta kal";
		skinprices4tr[20] = "2000 kez kestirmeden kaç";
		skinprices4tr[21] = "5000 zombi topla";
		skinprices4tr[22] = "5000 polis tampon tozu al";
		skinprices4tr[23] = "1000 taret atışı yap";
		skinprices4tr[24] = "Tüm arabaları aç";






		skinprices4ar= new string[skinlen];
		skinprices4ar[0] ="أكمل أول ٤ دروس تدريبية";
		skinprices4ar[1] = "إستخدم جميع القوات الخارقة";
		skinprices4ar[2] = "حطم 1000 سيارة";
		skinprices4ar[3] = "أنتج 250 زومبي";
		skinprices4ar[4] = "نفذ 500 هروب ضيق";
		skinprices4ar[5] = "مر خلال 500 طريق مختصر";
		skinprices4ar[6] = "نفذ 500 تشحيط كبير ";
		skinprices4ar[7] = "إلعب لمدة 3 ساعات ";
		skinprices4ar[8] = "أكمل 1000 جولة";
		skinprices4ar[9] = "إستخدم 200 قوة خارقة";
		skinprices4ar[10] = "حطم 5000 سيارة";
		skinprices4ar[11] = "أنتج 1250 زومبي";
		skinprices4ar[12] = "نفذ 2500 هروب ضيق";
		skinprices4ar[13] = "نفذ 3500 هروب ضيق";
		skinprices4ar[14] = "حطم 10000 سيارة";
		skinprices4ar[15] = "أنتج 5000 زومبي";
		skinprices4ar[16] = "حقق الدرجة 20";
		skinprices4ar[17] = "حصل ما مجموعه 2,000,000 نقطة";
		skinprices4ar[18] = "أكمل 1500 جولة";
		skinprices4ar[19] = "إلعب لمدة 6 ساعة";
		skinprices4ar[20] = "مر خلال 2000 طريق مختصر";
		skinprices4ar[21] = "إدهس 5000 زومبي";
		skinprices4ar[22] = "نفذ 5000 هروب ضيق"; 
		skinprices4ar[23] = "أطلق 1000 صاروخ";
		skinprices4ar[24] = "إفتح جميع السيارات";









		// Target values for the challenges, by the same index. Time goals are in seconds, e.g. 3
		// hours is 3 * 3600 = 10800. Index 24 uses 24, which matches "Unlock all other cars" when
		// skinlen is 25.
		skinprices3 = new int[skinlen];


		skinprices3[0] = 4;
		skinprices3[1] = 9;
		skinprices3[2] = 1000;
		skinprices3[3] = 250;
		skinprices3[4] = 500;
		skinprices3[5] = 500;
		skinprices3[6] = 500;
		skinprices3[7] = 3 * 3600;
		skinprices3[8] = 1000;
		skinprices3[9] = 200;
		skinprices3[10] = 5000;
		skinprices3[11] = 1250;
		skinprices3[12] = 2500;
		skinprices3[13] = 3500;
		skinprices3[14] = 10000;
		skinprices3[15] = 5000;
		skinprices3[16] = 20;
		skinprices3[17] = 2000000;
		skinprices3[18] = 1500;
		skinprices3[19] = 6 * 3600;
		skinprices3[20] = 2000;
		skinprices3[21] = 5000;
		skinprices3[22] = 5000;
		skinprices3[23] = 1000;
		skinprices3[24] = 24;



		// skinprices rises with index from 0 to 1,000,000, while skinprices2 groups skins into
		// tiers: indexes 0 to 5 cost 0.99 and index 24 alone costs 14.99.
		skinprices = new int[skinlen];

		skinprices[0] = 0;
		skinprices[1] = 2000;
		skinprices[2] = 5000;
		skinprices[3] = 6500;
		skinprices[4] = 7000;
		skinprices[5] = 7500;
		skinprices[6] = 10000;
		skinprices[7] = 12000;
		skinprices[8] = 12500;
		skinprices[9] = 13500;
		skinprices[10] = 14000;
		skinprices[11] = 15000;
		skinprices[12] = 17500;
		skinprices[13] = 20000;
		skinprices[14] = 25000;
		skinprices[15] = 30000;
		skinprices[16] = 50000;
		skinprices[17] = 60000;
		skinprices[18] = 70000;
		skinprices[19] = 75000;
		skinprices[20] = 200000;
		skinprices[21] = 250000;
		skinprices[22] = 500000;
		skinprices[23] = 600000;
		skinprices[24] = 1000000;







		skinprices2 = new float[skinlen];

		skinprices2[0] = 0.99f;
		skinprices2[1] = 0.99f;
		skinprices2[2] = 0.99f;
		skinprices2[3] = 0.99f;
		skinprices2[4] = 0.99f;
		skinprices2[5] = 0.99f;

		skinprices2[6] = 1.99f;
		skinprices2[7] = 1.99f;
		skinprices2[8] = 1.99f;
		skinprices2[9] = 1.99f;
		skinprices2[10] = 1.99f;

		skinprices2[11] = 2.99f;
		skinprices2[12] = 2.99f;
		skinprices2[13] = 2.99f;
		skinprices2[14] = 2.99f;
		skinprices2[15] = 2.99f;

		skinprices2[16] = 4.99f;
		skinprices2[17] = 4.99f;
		skinprices2[18] = 4.99f;
		skinprices2[19] = 4.99f;

		skinprices2[20] = 9.99f;
		skinprices2[21] = 9.99f;
		skinprices2[22] = 9.99f;
		skinprices2[23] = 9.99f;

		skinprices2[24] = 14.99f;



		// On first run this builds a string of flaglen '0' characters, sets the first and last to
		// '1' and saves it, so flaglen 5 gives "10001". Later runs load the saved string. flaglen
		// must be at least 1; with exactly 1 the string is "1".
		if (!isTut) {
			if (!PlayerPrefs.HasKey ("myflags")) {
				flagunlocked = string.Empty;
				for (int i = 0; i < flaglen; i++) {
					flagunlocked += "0";
				}

				char[] chars = flagunlocked.ToCharArray ();
				chars [0] = '1';
				chars [flaglen - 1] = '1';
				flagunlocked = string.Empty;
				for (int i = 0; i < flaglen; i++) {
					flagunlocked += chars [i].ToString ();
				}
				PlayerPrefs.SetString ("myflags", flagunlocked);
			} else {
				flagunlocked = PlayerPrefs.GetString ("myflags");
			}
		}




		// On first run a string of skinlen '0' characters is saved; later runs read the stored
		// string back unchanged.
		if (!PlayerPrefs.HasKey ("myskins")) {
			skinsunlocked = string.Empty;








			for (int i = 0; i < skinlen; i++) {
				skinsunlocked += "0";
			}



			char[] chars = skinsunlocked.ToCharArray ();



			skinsunlocked = string.Empty;



			for (int i = 0; i < skinlen; i++) {
				skinsunlocked += chars [i].ToString ();
			}



			PlayerPrefs.SetString ("myskins", skinsunlocked);


		} else {
			skinsunlocked = PlayerPrefs.GetString ("myskins");

		}




		onlyS12 ();








		// These six text arrays and sc1/sc2 have 100 slots, indexed by two-digit codes 11-13,
		// 21-23, 31-33 and 41-43. Every other slot stays null or 0, and all eight arrays share the
		// same codes.
		t1en = new string[100];
		d1en = new string[100];
		t1tr = new string[100];
		d1tr = new string[100];
		t1ar = new string[100];
		d1ar = new string[100];
		sc1 = new float[100];
		sc2 = new float[100];


		t1tr[11] = "BENZİN DEPOSU";
		t1tr[12] = "BARİKAT KIRICI";
		t1tr[13] = "Bayraklar";
		t1tr[21] = "Mıknatıs";
		t1tr[22] = "Taret";
		t1tr[23] = "VİRÜS FIŞKIRTICI";
		t1tr[31] = "Taş Zırh";
		t1tr[32] = "BUBİ TUZAĞI";
		t1tr[33] = "Hayalet";
		t1tr[41] = "GERİ DÖNÜŞÜM";
		t1tr[42] = "BÜYÜK TEHLİKE";
		t1tr[43] = "Sülük";



		d1tr[11] = "Benzinin bitme zamanını artırır";
		d1tr[12] = "Geceleri mavi barikatları kırabilirsin";
		d1tr[13] = "Arabana farklı bayraklar asabilirsin";
		d1tr[21] = "Zombileri üzerine çeker";
		d1tr[22] = "Arabanın üzerine otomatik taret ekler";
		d1tr[23] = "Çıkan zombilerin sayısını artırır";
		d1tr[31] = "Düşman araçlarına çarpıp yok edebilirsin";
		d1tr[33] = "Polis araçlarının içinden geçebilirsin";
		d1tr[32] = "Polis araçlarını kandırma tuzağı";
		d1tr[41] = "Zombiler puan yerine benzin kazandırır";
		d1tr[42] = "Polis araçlarının sayısını artırır";
		d1tr[43] = "Polis araçlarını yavaşlatır";



		t1en[11] = "Gas Tank";
		t1en[12] = "Fence Breaker";
		t1en[13] = "Flags";
		t1en[21] = "Brains";
		t1en[22] = "Turret";
		t1en[23] = "Virus Emitter";
		t1en[31] = "Rock Solid";
		t1en[32] = "Decoy Trap";
		t1en[33] = "Ghost";
		t1en[41] = "Recycling";
		t1en[42] = "Danger";
		t1en[43] = "Snail";



		d1en[11] = "Increase time before fuel runs out.";
		d1en[12] = "Break through blue fences at night to unlock stage 2.";
		d1en[13] = "Different flags for your vehicle.";

		d1en[21] = "Attract zombies to your car.";
		d1en[22] = "Attach an automated turret.";
		d1en[23] = "Increase number of zombies spawned.";

		d1en[31] = "Destroy enemy cars by hitting them.";
		d1en[33] = "Drive through enemy cars.";
		d1en[32] = "Plant a decoy to fool enemy cars.";

		d1en[41] = "Zombies grant fuel instead of points.";
		d1en[42] = "Increase number of enemy cars.";
		d1en[43] = "All enemy cars slow down.";






		t1ar[11] = "خزان الوقود";
		t1ar[12] = "محطم السور";
		t1ar[13] = "الأعلام";
		t1ar[21] = "الدماغ";
		t1ar[22] = "قاذف الصواريخ";
		t1ar[23] = "الفيروس";
		t1ar[31] = "الصخرة";
		t1ar[32] = "التمويه";
		t1ar[33] = "الشفاف";
		t1ar[41] = "إعادة التدوير";
		t1ar[42] = "الخطر";
		t1ar[43] = "الحلزونة";



		d1ar[11] = "زد سعة خزان الوقود";
		d1ar[12] = "حطم السور الأزرق في الليل";
		d1ar[13] = "أعلام مختلفة لسيارتك";
		d1ar[21] = "إجذب الزومبيز لسيارتك";
		d1ar[22] = "ركب قاذفة صواريخ";
		d1ar[23] = "زد كمية الزومبيز المولدة";
		d1ar[31] = "دمر السيارات الأخرى بالاصطدام معها";
		d1ar[33] = "قم باختراق السيارات المعادية";
		d1ar[32] = "سيارة مشابهة لخداع العدو";
		d1ar[41] = "الزومبيز يولدون وقود بدلا من نقاط";
		d1ar[42] = "زد عدد سيارات العدو";
		d1ar[43] = "قم بتبطئة سيارات العدو";





		sc1[11] = (20);
		sc1[12] = (200);
		sc1[13] = (25);
		sc1[21] = (50);
		sc1[22] = (150);
		sc1[23] = (15);
		sc1[31] = (100);
		sc1[32] = (85);
		sc1[33] = (73);
		sc1[41] = (25);
		sc1[42] = (20);
		sc1[43] = (60);




		sc2[11] = (1.1f);
		sc2[12] = (1.35f);
		sc2[13] = (1f);

		sc2[21] = (1.05f);
		sc2[22] = (1.075f);
		sc2[23] = (1.12f);
	


		sc2[31] = (1.08f);
		sc2[32] = (1.08f);
		sc2[33] = (1.0825f);



		sc2[41] = (1.1f);
		sc2[42] = (1.1f);
		sc2[43] = (1.07f);


		// Outside VR, the first child of NewRoads is deactivated.
		if (!isVR) {
			GameObject.Find ("NewRoads").transform.GetChild (0).gameObject.SetActive (false);

		}




		createBoard ();





		// aav runs 0.1 s after Start returns.
		Invoke ("aav", 0.1f);






		if (!isTut) {
			checkJeb ();
		}






		// Starts the AudioSource on the object tagged Player; FindGameObjectWithTag returns a
		// single match.
		GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ().Play ();







		// updateunlockers and setupmycar run last, after the skin string and every price and
		// challenge table above has been filled.
		updateunlockers ();




		setupmycar ();
	}



	/// <summary>
	/// Deactivates menu pages 2, 3, 4, 5 and 7 by child name under MenuM and leaves the others as
	/// they are. It is reached through Invoke, so MenuM has already been assigned in Start.
	/// </summary>
	void hidePages(){
		
		
			MenuM.FindChild ("2").gameObject.SetActive (false);
		
		
			MenuM.FindChild ("3").gameObject.SetActive (false);
		
		
			MenuM.FindChild ("4").gameObject.SetActive (false);
		
		
			MenuM.FindChild ("5").gameObject.SetActive (false);
		
		
			MenuM.FindChild ("7").gameObject.SetActive (false);
		
		
	}
		




















	/// <summary>
	/// Called through Invoke shortly after Start to run w1 on myMan.
	/// </summary>
	void aav(){
		myMan.w1 ();
	}






}

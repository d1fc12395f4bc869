/*
 * Drives the menu's mission panel and store screen from values saved in PlayerPrefs. setupMissions
 * reads the saved mission level and a three-character completion string. It picks three goal texts
 * per language (fixed for levels 1 to 17, computed above that), then tints and labels three copies
 * of each mission slot. setupStore flips the in-store state, refreshes coin displays and sets each
 * upgrade slider to saved level over max level. handleFlag buys or browses flags, writes ownership
 * into "myflags", then calls setupStore and handlest. On leaving the store, p is stopped and
 * unloaded, and shopselfixer runs half a second later on tvOS or standalone builds to move
 * selection.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class menuman : MonoBehaviour
{
	/// <summary>
	/// Fills the three mission slots from saved progress; in the tutorial it returns at once, so
	/// the slots keep whatever they already show.
	/// </summary>
	private void setupMissions()
	{
		if (this.isTut)
		{
			return;
		}
		// mission_lev defaults to 1 when never saved, so a new player starts on level 1's goals.
		this.misslev = PlayerPrefs.GetInt("mission_lev", 1);
		// mission_do holds one character per goal, '1' meaning done; the default "000" means none
		// are done. The string needs at least three characters for the indexing below.
		this.missdo = PlayerPrefs.GetString("mission_do", "000");
		this.missdo1 = (this.missdo.ToCharArray()[0] == '1');
		this.missdo2 = (this.missdo.ToCharArray()[1] == '1');
		this.missdo3 = (this.missdo.ToCharArray()[2] == '1');
		// Text1 shows the current level and Text2 the next one, e.g. level 4 shows "4" and "5".
		this.men5.FindChild("Image5").FindChild("Text1").GetComponent<Text>().text = this.misslev.ToString();
		this.men5.FindChild("Image5").FindChild("Text2").GetComponent<Text>().text = (this.misslev + 1).ToString();
		// The slider gets the count of completed goals by summing the three digits: "101" gives 1
		// + 0 + 1 = 2. Each of the first three characters must be a digit for int.Parse to
		// succeed.
		this.men5.FindChild("Image5").FindChild("SliderLev").GetComponent<Slider>().value = int.Parse(this.missdo.ToCharArray()[0].ToString()) + int.Parse(this.missdo.ToCharArray()[1].ToString()) + int.Parse(this.missdo.ToCharArray()[2].ToString());
		// missdoz gathers the three flags so the widget loop below can index them by goal number.
		this.missdoz = new bool[3];
		this.missdoz[0] = this.missdo1;
		this.missdoz[1] = this.missdo2;
		this.missdoz[2] = this.missdo3;
		// One array per language, slot k holding goal k; all three are filled whatever the chosen
		// language, and the loop picks one.
		this.artext = new string[3];
		this.trtext = new string[3];
		this.entext = new string[3];
		GameObject.Find("LEVELind").GetComponent<Text>().text = this.misslev.ToString();
		// Levels 1 to 17 have hand-written goals, and each branch fills all nine strings; every
		// other value of misslev takes the generated branch at the end.
		if (this.misslev == 1)
		{
			this.artext[0] = "حطم 5 سيارات شرطة";
			this.artext[1] = "ادعس زومبي!";
			this.artext[2] = "نفذ ٣ مواجهات بالضغط يمين + يسار";
			this.entext[0] = "Make five police cars crash!";
			this.entext[1] = "Run over a zombie!";
			this.entext[2] = "Standoff (LEFT + RIGHT) 3 times!";
			this.trtext[0] = "5 Polis Arabasını Çarpıştır";
			this.trtext[1] = "Bir zombi ez!";
			this.trtext[2] = "3 kez düello moduna gir (SAĞ + SOL)";
		}
		else if (this.misslev == 2)
		{
			this.artext[0] = "نفذ اصطدام وشيك!";
			this.artext[1] = "نفذ مواجهة طويلة مدتها ٣ ثواني!";
			this.artext[2] = "اصمد لمدة عشرين ثانية!";
			this.entext[0] = "Perform a Close Call!";
			this.entext[1] = "Matador (long standoff) for 3 seconds!";
			this.entext[2] = "Last for at least 20 seconds!";
			this.trtext[0] = "Polis tamponunun tozunu al!";
			this.trtext[1] = "Matador (uzun düello) moduna gir!";
			this.trtext[2] = "En az 20 saniye hayatta kal!";
		}
		else if (this.misslev == 3)
		{
			this.artext[0] = "مر عبر طريق مختصر!";
			this.artext[1] = "إدهس 3 زومبي في جولة واحدة!";
			this.artext[2] = "احصل على 1000 نقطة في جولة واحدة!";
			this.entext[0] = "Go through a shortcut!";
			this.entext[1] = "Run over three zombies in one run!";
			this.entext[2] = "Obtain 1,000 points in one run";
			this.trtext[0] = "Kestirmeden kaç!";
			this.trtext[1] = "Bir oyunda üç zombi ez!";
			this.trtext[2] = "Bir oyunda 1000 puan kazan!";
		}
		else if (this.misslev == 4)
		{
			this.artext[0] = "حول ١٥ من الشرطة لزومبيز بجولة واحدة";
			this.artext[1] = "دمر السور الأزرق, انظر المتجر";
			this.artext[2] = "توصل لكومبو بقوة واحد و نصف!";
			this.entext[0] = "Spawn 15 zombies in one run!";
			this.entext[1] = "Break a blue fence (use shop)!";
			this.entext[2] = "Reach a score mult of 1.5!";
			this.trtext[0] = "Bir oyunda 15 zombi çıkar";
			this.trtext[1] = "Mavi parmaklığı devir!";
			this.trtext[2] = "1,5 komboluk skora ulaş!";
		}
		else if (this.misslev == 5)
		{
			this.artext[0] = "إستخدم أي قوة خارقة";
			this.artext[1] = "نفذ 3 تشحيطات دائرية كبيرة";
			this.artext[2] = " احصل على اصطدام بقوة 1.3!";
			this.entext[0] = "Use a powerup!";
			this.entext[1] = "Do a doughnut three times!";
			this.entext[2] = "Get a crash mult of at least 1.3!";
			this.trtext[0] = "1 destek kuvvet kullan!";
			this.trtext[1] = "3 kez patinajla 0 çiz!";
			this.trtext[2] = "En az 1,3 kombo yap!";
		}
		else if (this.misslev == 6)
		{
			this.artext[0] = "أصدم سيارتين من أنواع مختلفة ببعض";
			this.artext[1] = "نفذ اصطدام وشيك مع سيارة تدخل سريع";
			this.artext[2] = "اصمد لأكثر من دقيقة!";
			this.entext[0] = "Crash together 2 different car types!";
			this.entext[1] = "Perform a Close Call with SWAT car!";
			this.entext[2] = "Last over one minute!";
			this.trtext[0] = "2 farklı aracı çarpıştır!";
			this.trtext[1] = "Özel TİM aracının tampon tozunu al!";
			this.trtext[2] = "1 dakikadan fazla hayatta kal!";
		}
		else if (this.misslev == 7)
		{
			this.artext[0] = "دمر كل سور أزرق!";
			this.artext[1] = "حقق مضاعف نقاط 2.5";
			this.artext[2] = "إحصد 2000 نقطة في جولة واحدة";
			this.entext[0] = "Knock down every blue fence!";
			this.entext[1] = "Reach a score mult of 2.5!";
			this.entext[2] = "Obtain 2,000 points in one run!";
			this.trtext[0] = "Tüm mavi barikatları devir";
			this.trtext[1] = "2,5 kombo puanına ulaş";
			this.trtext[2] = "Bir firarda 2000 puan kazan";
		}
		else if (this.misslev == 8)
		{
			this.artext[0] = "إستخدم قدرة التمويه!";
			this.artext[1] = "إدهس 10 زومبي في جولة واحدة!";
			this.artext[2] = " احصل على اصطدام بقوة 1.4!";
			this.entext[0] = "Plant a decoy car!";
			this.entext[1] = "Run over 10 zombies in one run!";
			this.entext[2] = "Get a crash mult of at least 1.4!";
			this.trtext[0] = "Bir bubi tuzağı kur";
			this.trtext[1] = "Bir firarda 10 zombi ez!";
			this.trtext[2] = "1,4 komboluk çarpışma yap";
		}
		else if (this.misslev == 9)
		{
			this.artext[0] = "إضرب 7 سيارات في جولة واحدة";
			this.artext[1] = "عد إلى المستقبل, سيارة ديلوريان";
			this.artext[2] = "اصمد دقيقتان!";
			this.entext[0] = "Hit 7 cars in one run!";
			this.entext[1] = "We have to go back! (DeLorean car)";
			this.entext[2] = "Last two minutes!";
			this.trtext[0] = "Bir firarda 7 çarpışma yap";
			this.trtext[1] = "Geleceğe dön! (DeLorean)";
			this.trtext[2] = "2 dakika hayatta kal!";
		}
		else if (this.misslev == 10)
		{
			this.artext[0] = "أصدم سيارتان بعد تبطيئهم!";
			this.artext[1] = "أمن وأمان! متجر الدونات";
			this.artext[2] = "اصمد دقيقتان من دون إستخدام قوات خارقة!";
			this.entext[0] = "Crash two slowed down cars!";
			this.entext[1] = "Disturb the peace! (Doughnut shop)";
			this.entext[2] = "Last two minutes without powerups!";
			this.trtext[0] = "2 yavaşlamış aracı çarpıştır!";
			this.trtext[1] = "Asayişi boz! (SİMİT FIRINI)";
			this.trtext[2] = "2 dakika desteksiz hayatta kal!";
		}
		else if (this.misslev == 11)
		{
			this.artext[0] = "دمر 5 سيارات باستخدام الصواريخ في جولة واحدة!";
			this.artext[1] = "أزعج الأغنياء!";
			this.artext[2] = " احصل على اصطدام بقوة 1.5!";
			this.entext[0] = "Turret kill 5 cars in one run!";
			this.entext[1] = "Disturb the rich!";
			this.entext[2] = "Get a crash mult of at least 1.5!";
			this.trtext[0] = "Bir oyunda taretle 5 araba patlat!";
			this.trtext[1] = "Zengin adamı rahatsız et!";
			this.trtext[2] = "1,5 kombo çarpışma yap!";
		}
		else if (this.misslev == 12)
		{
			this.artext[0] = "دمر سور أخضر!";
			this.artext[1] = "زر المقبرة!";
			this.artext[2] = "إحصد 5000 نقطة في جولة واحدة";
			this.entext[0] = "Break a green fence!";
			this.entext[1] = "Disturb the dead!";
			this.entext[2] = "Obtain 5,000 points in one run!";
			this.trtext[0] = "Bir yeşil barikat devir!";
			this.trtext[1] = "Ölüleri rahatsız et!";
			this.trtext[2] = "Bir firarda 5000 puan kazan!";
		}
		else if (this.misslev == 13)
		{
			this.artext[0] = "دمر كل سور أخضر!";
			this.artext[1] = "ادخل و اخرج من المجمع العسكري!";
			this.artext[2] = "اصمد خمس دقائق!";
			this.entext[0] = "Knock down every green fence!";
			this.entext[1] = "Enter and exit the military bunker!";
			this.entext[2] = "Last over five minutes!";
			this.trtext[0] = "Tüm yeşil barikatları devir!";
			this.trtext[1] = "Askeri sığınağa gir ve çık!";
			this.trtext[2] = "5 dakika hayatta kal";
		}
		else if (this.misslev == 14)
		{
			this.artext[0] = "استخدم قدرة الشبح!";
			this.artext[1] = "تحرك فوق 3 عناصر في 10 ثواني!";
			this.artext[2] = "إحصد 10000 نقطة في جولة واحدة";
			this.entext[0] = "Use the ghost powerup!";
			this.entext[1] = "Drive over three elements in 10s!";
			this.entext[2] = "Obtain 10,000 points in one run!";
			this.trtext[0] = "Hayalet destek kuvvetini kullan!";
			this.trtext[1] = "10 saniye içinde 3 şey ez!";
			this.trtext[2] = "Bir firarda 10.000 puan kazan!";
		}
		else if (this.misslev == 15)
		{
			this.artext[0] = "دمر كل سور!";
			this.artext[1] = "دمر سيارة بصاروخ صديق!";
			this.artext[2] = "حقق مضاعف نقاط 5";
			this.entext[0] = "Knock down every fence!";
			this.entext[1] = "Crash a car through friendly fire!";
			this.entext[2] = "Reach a score mult of 5.0!";
			this.trtext[0] = "Tüm barikatları devir!";
			this.trtext[1] = "Polisi polise kırdır";
			this.trtext[2] = "5.0 kombo puanına ulaş!";
		}
		else if (this.misslev == 16)
		{
			this.artext[0] = "دمر دبابتين باصطدامهم ببعض!";
			this.artext[1] = "أعد تدوير دقيقة كاملة من الزومبيز!";
			this.artext[2] = "اصمد عشر دقائق!";
			this.entext[0] = "Crash two tanks with each other!";
			this.entext[1] = "Recycle a minute's worth of zombies!";
			this.entext[2] = "Last at least ten minutes!";
			this.trtext[0] = "2 tankı birbirine ezdir";
			this.trtext[1] = "1 dakikalık zombi geri dönüşümü yap";
			this.trtext[2] = "10 dakika hayatta kal!";
		}
		else if (this.misslev == 17)
		{
			this.artext[0] = "اصمد دقيقة في المجمع العسكري!";
			this.artext[1] = "اعبر عشرة طرق مختصرة مختلفة!";
			this.artext[2] = "احصل على اصطدام بقوة 1.6!";
			this.entext[0] = "Last a minute in the bunker!";
			this.entext[1] = "Cross ten different shortcuts!";
			this.entext[2] = "Get a crash mult of at least 1.6!";
			this.trtext[0] = "Sığınakta 1 dakika hayatta kal";
			this.trtext[1] = "10 farklı kestirme kullan";
			this.trtext[2] = "1,6 kombo çarpışma yap";
		}
		else
		{
			// Levels above 17 use generated goals. The multiplier is 5 + (misslev − 17) / 3,
			// capped at 9.9 from level 32. Level 18 gives 5.333, printed as "5.3".
			this.artext[0] = " حقق مضاعف نقاط (" + Mathf.Min(9.9f, 5f + (this.misslev - 17) / 3f).ToString("0.0") + ")";
			// Minutes rise by one per level: level 18 asks for 11 minutes, level 20 for 13.
			this.artext[1] = " اصمد دقائق (" + Mathf.Round(this.misslev - 7).ToString("0") + ")";
			// Points grow by 10,000 per level: level 18 gives 10 × 11,000 = 110,000, level 19
			// gives 120,000.
			this.artext[2] = " احصد نقاط (" + Mathf.Round(10 * (10000 + 1000 * (this.misslev - 17))).ToString("0") + ")";
			this.entext[0] = "Reach a score mult of " + Mathf.Min(9.9f, 5f + (this.misslev - 17) / 3f).ToString("0.0") + "!";
			this.entext[1] = "Last at least " + Mathf.Round(this.misslev - 7).ToString("0") + " minutes!";
			this.entext[2] = "Obtain " + Mathf.Round(10 * (10000 + 1000 * (this.misslev - 17))).ToString("0") + " points in one run!";
			this.trtext[0] = Mathf.Min(9.9f, 5f + (this.misslev - 17) / 3f).ToString("0.0") + " kombo puanına ulaş!";
			this.trtext[1] = "En az " + Mathf.Round(this.misslev - 7).ToString("0") + " dakika hayatta kal!";
			this.trtext[2] = "Bir firarda " + Mathf.Round(10 * (10000 + 1000 * (this.misslev - 17))).ToString("0") + " puan kazan!";
		}
		// i runs 2 to 4, so i − 2 indexes goals 0 to 2 and i − 1 names widgets 1 to 3; e.g. i = 3
		// updates goal 1 in Imagew2, Imageb2, tk2, "tk22" and "tk22 (1)".
		for (int i = 2; i < 5; i++)
		{
			// Each goal appears in three places, the men5 panel and the copies beside tk1ani and
			// tk1ani1, and all three are updated together.
			if (this.missdoz[i - 2])
			{
				// Completed goal: the Imagew icon replaces Imageb, and both copies turn green, the
				// "(1)" copy at 0.75 alpha.
				this.men5.FindChild("Image5").FindChild("Imagew" + (i - 1)).GetComponent<Image>().enabled = true;
				this.men5.FindChild("Image5").FindChild("Imageb" + (i - 1)).GetComponent<Image>().enabled = false;
				this.tk1ani.transform.parent.FindChild("tk" + (i - 1) + "2").GetChild(0).GetComponent<Image>().color = new Color(0f, 0.78431374f, 0.29803923f);
				this.tk1ani1.transform.parent.FindChild("tk" + (i - 1) + "2 (1)").GetChild(0).GetComponent<Image>().color = new Color(0f, 0.78431374f, 0.29803923f, 0.75f);
			}
			else
			{
				// Unfinished goal: Imageb shows instead of Imagew, and both copies take the red
				// tint, again 0.75 alpha on the "(1)" copy.
				this.men5.FindChild("Image5").FindChild("Imagew" + (i - 1)).GetComponent<Image>().enabled = false;
				this.men5.FindChild("Image5").FindChild("Imageb" + (i - 1)).GetComponent<Image>().enabled = true;
				this.tk1ani.transform.parent.FindChild("tk" + (i - 1) + "2").GetChild(0).GetComponent<Image>().color = new Color(0.78431374f, 0.28627452f, 0.2509804f);
				this.tk1ani1.transform.parent.FindChild("tk" + (i - 1) + "2 (1)").GetChild(0).GetComponent<Image>().color = new Color(0.78431374f, 0.28627452f, 0.2509804f, 0.75f);
			}
			// Only one language is written: child 1 of the slot holds the Arabic label, child 0
			// the English and child 2 the Turkish. If none of the three flags is set, the labels
			// keep their previous text.
			if (this.isArabic)
			{
				// Arabic text goes through setAr rather than straight into a Text; t has to be set
				// before manSet2 is called.
				this.men5.FindChild("Image5").FindChild("tk" + (i - 1)).GetChild(0).GetChild(1).GetComponent<setAr>().t = this.artext[i - 2];
				this.men5.FindChild("Image5").FindChild("tk" + (i - 1)).GetChild(0).GetChild(1).GetComponent<setAr>().manSet2();
				this.tk1ani.transform.parent.FindChild("tk" + (i - 1) + "2").GetChild(0).GetChild(1).GetComponent<setAr>().t = this.artext[i - 2];
				this.tk1ani.transform.parent.FindChild("tk" + (i - 1) + "2").GetChild(0).GetChild(1).GetComponent<setAr>().manSet2();
				this.tk1ani1.transform.parent.FindChild("tk" + (i - 1) + "2 (1)").GetChild(0).GetChild(1).GetComponent<setAr>().t = this.artext[i - 2];
				this.tk1ani1.transform.parent.FindChild("tk" + (i - 1) + "2 (1)").GetChild(0).GetChild(1).GetComponent<setAr>().manSet2();
			}
			else if (this.isEnglish)
			{
				this.men5.FindChild("Image5").FindChild("tk" + (i - 1)).GetChild(0).GetChild(0).GetComponent<Text>().text = this.entext[i - 2];
				this.tk1ani.transform.parent.FindChild("tk" + (i - 1) + "2").GetChild(0).GetChild(0).GetComponent<Text>().text = this.entext[i - 2];
				this.tk1ani1.transform.parent.FindChild("tk" + (i - 1) + "2 (1)").GetChild(0).GetChild(0).GetComponent<Text>().text = this.entext[i - 2];
			}
			else if (this.isTurkish)
			{
				this.men5.FindChild("Image5").FindChild("tk" + (i - 1)).GetChild(0).GetChild(2).GetComponent<Text>().text = this.trtext[i - 2];
				this.tk1ani.transform.parent.FindChild("tk" + (i - 1) + "2").GetChild(0).GetChild(2).GetComponent<Text>().text = this.trtext[i - 2];
				this.tk1ani1.transform.parent.FindChild("tk" + (i - 1) + "2 (1)").GetChild(0).GetChild(2).GetComponent<Text>().text = this.trtext[i - 2];
			}
		}
	}

	/// <summary>
	/// Runs only on tvOS or standalone builds. It puts the EventSystem selection on buttonsto3 and
	/// disables the Button component of "Button_Shop (1)". setupStore schedules it half a second
	/// after leaving the store.
	/// </summary>
	private void shopselfixer()
	{
		if (Application.platform != RuntimePlatform.tvOS && !this.standalone)
		{
			return;
		}
		this.myEventSystem.GetComponent<EventSystem>().SetSelectedGameObject(GameObject.Find("buttonsto3"));
		GameObject.Find("Button_Shop (1)").GetComponent<Button>().enabled = false;
	}

	/// <summary>
	/// Each call flips inStore, so the same method opens and closes the store; handleFlag also
	/// calls it after every flag action, which flips the state again.
	/// </summary>
	private void setupStore()
	{
		this.inStore = !this.inStore;
		if (!this.inStore)
		{
			// Invoke finds shopselfixer by its name string, so renaming that method stops this
			// delayed call without a compile error.
			Invoke("shopselfixer", 0.5f);
		}
		if (this.inStore)
		{
			GameObject.Find("buttonsto3").GetComponent<Button>().interactable = true;
		}
		else
		{
			// Leaving the store stops and unloads p; OnReady is what enables its RawImage and
			// starts it playing.
			this.p.Stop();
			this.p.UnLoad();
			GameObject.Find("buttonsto3").GetComponent<Button>().interactable = false;
		}
		// Every moneysc2 in mymonz gets xUpdate, so the coin displays follow any change to saved
		// coins.
		foreach (moneysc2 m in this.mymonz)
		{
			m.xUpdate();
		}
		string key = string.Empty;
		// maxers is replaced by a new zeroed array of 12 on every call.
		this.maxers = new int[12];
		// Index 0 never sets maxLev, so 10 is gas_lev's maximum.
		int maxLev = 10;
		// Child i of st1 maps to one upgrade key and its max level, maxLev. maxLev carries over from
		// the previous child when a branch doesn't set it, and children past 11 reuse snail_lev.
		for (int i = 0; i < this.st1.transform.childCount; i++)
		{
			if (i == 0)
			{
				key = "gas_lev";
				// gas_lev is saved as 1 when missing, so a first visit shows gas at 1 of 10, a
				// slider value of 0.1.
				if (!PlayerPrefs.HasKey("gas_lev"))
				{
					PlayerPrefs.SetInt("gas_lev", 1);
				}
			}
			else if (i == 1)
			{
				// Fence has only 2 levels, so a saved value of 1 fills the slider halfway.
				maxLev = 2;
				key = "fence_lev";
				// Once any fence level is owned, store item ts_b_12 shows the greenw sprite, and
				// description slot 12 in all three languages says green fences break at night.
				if (PlayerPrefs.GetInt(key, 0) > 0)
				{
					GameObject.Find("ts_b_12").transform.FindChild("Image").GetComponent<Image>().sprite = this.greenw;
					this.d1en[12] = "Break through green fences at night.";
					this.d1ar[12] = "حطم السور الأخضر في الليل";
					this.d1tr[12] = "Geceleri yeşil barikatları kırabilirsin.";
				}
			}
			else if (i == 2)
			{
				key = "flag_lev";
				// The flag maximum is flaglen, and flag_lev starts at 2 when missing; with flaglen
				// 20 the slider starts at 0.1.
				maxLev = this.flaglen;
				if (!PlayerPrefs.HasKey("flag_lev"))
				{
					PlayerPrefs.SetInt("flag_lev", 2);
				}
			}
			else if (i == 3)
			{
				maxLev = 10;
				key = "brain_lev";
			}
			else if (i == 4)
			{
				maxLev = 10;
				key = "turret_lev";
			}
			else if (i == 5)
			{
				maxLev = 10;
				key = "skull_lev";
			}
			else if (i == 6)
			{
				maxLev = 10;
				key = "rock_lev";
			}
			else if (i == 7)
			{
				maxLev = 10;
				key = "decoy_lev";
			}
			else if (i == 8)
			{
				maxLev = 10;
				key = "ghost_lev";
			}
			else if (i == 9)
			{
				maxLev = 10;
				key = "recycle_lev";
			}
			else if (i == 10)
			{
				maxLev = 10;
				key = "focus_lev";
			}
			else if (i == 11)
			{
				maxLev = 10;
				key = "snail_lev";
			}
			if (i != 992)
			{
				// The cast to float comes before the division, so rock_lev 3 of 10 gives 0.3
				// instead of the integer result 0.
				this.st1.transform.GetChild(i).GetChild(0).GetComponent<Slider>().value = (float)PlayerPrefs.GetInt(key, 0) / maxLev;
			}
		}
		// handlest is called with ssts only when ssts is below 999.
		if (this.ssts < 999)
		{
			this.handlest(this.ssts);
		}
	}

	/// <summary>
	/// dir 0 buys the flag at index find, and any other value browses by that step. Either path
	/// ends by showing the next unowned flag, unless every flag level is reached.
	/// </summary>
	public void handleFlag(int dir)
	{
		if (dir == 0)
		{
			SoundManager.PlaySFX("cash");
			// The price is read from the text of coB's first child, parsed as an integer and
			// subtracted from the saved coins, so that text must hold a plain integer.
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - int.Parse(GameObject.Find("sto2").transform.GetChild(0).FindChild("coB").GetChild(0).GetComponent<Text>().text));
			// Rebuilds myflags character by character, keeping owned flags and marking find as
			// owned; myflags needs at least flaglen characters.
			this.flagunlocked = string.Empty;
			string owned = PlayerPrefs.GetString("myflags");
			for (int i = 0; i < this.flaglen; i++)
			{
				if (owned.ToCharArray()[i] == '1' || i == this.find)
				{
					this.flagunlocked += "1";
				}
				else
				{
					this.flagunlocked += "0";
				}
			}
			PlayerPrefs.SetString("myflags", this.flagunlocked);
			// After a purchase dir becomes 1, so browsing moves forward from the flag just bought.
			dir = 1;
			// flag_lev grows by one per purchase, and setupStore shows it as a fraction of
			// flaglen.
			PlayerPrefs.SetInt("flag_lev", PlayerPrefs.GetInt("flag_lev") + 1);
		}
		// When flag_lev equals flaglen, the picker and price box are hidden, the text of child 5
		// is cleared, and the store is refreshed before returning without browsing.
		if (this.flaglen == PlayerPrefs.GetInt("flag_lev", 0))
		{
			GameObject.Find("sto2").transform.GetChild(0).FindChild("flags").FindChild("flagger").gameObject.SetActive(false);
			GameObject.Find("sto2").transform.GetChild(0).FindChild("coB").gameObject.SetActive(false);
			GameObject.Find("sto2").transform.GetChild(0).GetChild(5).GetComponent<Text>().text = string.Empty;
			this.setupStore();
			return;
		}
		// Stepping wraps around: with flaglen 10, forward from 9 gives 0 and back from 0 gives 9.
		this.find += dir;
		if (this.find < 0)
		{
			this.find = this.flaglen - 1;
		}
		if (this.find > this.flaglen - 1)
		{
			this.find = 0;
		}
		this.flagunlocked = PlayerPrefs.GetString("myflags");
		bool haveIt = this.flagunlocked.ToCharArray()[this.find] == '1';
		// Keeps stepping the same way past owned flags and past indices with no sprite at
		// Resources path "flags/flagsN". The loop ends only if at least one unowned index has a
		// sprite.
		while (haveIt || Resources.Load<Sprite>("flags/flags" + this.find.ToString()) == null)
		{
			this.find += dir;
			if (this.find < 0)
			{
				this.find = this.flaglen - 1;
			}
			if (this.find > this.flaglen - 1)
			{
				this.find = 0;
			}
			this.flagunlocked = PlayerPrefs.GetString("myflags");
			haveIt = (this.flagunlocked.ToCharArray()[this.find] == '1');
		}
		// Shows the chosen flag in flagger, then refreshes the store through setupStore and calls
		// handlest with 13.
		GameObject.Find("sto2").transform.GetChild(0).FindChild("flags").FindChild("flagger").GetComponent<Image>().sprite = Resources.Load<Sprite>("flags/flags" + this.find.ToString());
		this.setupStore();
		this.handlest(13);
	}

	/// <summary>
	/// Enables the RawImage on the first entry of p's m_TargetMaterial and then starts p;
	/// setupStore undoes this by stopping and unloading p when leaving the store.
	/// </summary>
	private void OnReady()
	{
		this.p.m_TargetMaterial[0].GetComponent<RawImage>().enabled = true;
		this.p.Play();
	}
}

/*
 * A Unity component that drives the game's menus and in-game notifications, and keeps several
 * kinds of progress in PlayerPrefs: the volume settings, running statistics and the owned-car
 * string "myskins". At the end of a run, updateunlockers adds the run's counters from myMan, the
 * timesc timer and totmon into "skyline NN" keys. It then compares each total with skinprices3.
 * When a total first reaches its threshold, it calls unlocker_cc to set that car's character in
 * "myskins" and spawns a pooled notification in the active language. toggchoo and TOG read the
 * same "myskins" string and the "mycar" key to set the car-selection toggles.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using PathologicalGames;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using ArabicSupport;
using Prime31;
using Facebook.Unity;

public partial class menuman : MonoBehaviour
{
    /// <summary>
    /// Language flags. Notification code checks isEnglish first, then isArabic, then isTurkish, so
    /// English wins when several are true, and no text is written if all are false.
    /// </summary>
    public bool isArabic;
    public bool isEnglish = true;
    public bool isTurkish;
    private steamsc SteamMan;

    public GameObject _wof;
    public GameObject _wor;
    public AudioClip s1;
    public AudioClip s2;
    public AudioClip s3;
    public AudioClip s4;
    public AudioClip s5;
    public AudioClip s6;
    public AudioClip s7;

    public string FriendSelectorData = "{}";
    public string FriendSelectorTitle = "Invite a friend to try the game.";
    private string[] FriendFilterTypes = new string[]
    {
		"None (default)",
		"app_users",
		"app_non_users"
    };
    private List<string> FriendFilterGroupNames = new List<string>();
    private List<string> FriendFilterGroupIDs = new List<string>();
    public string FriendSelectorExcludeIds = string.Empty;
    public string FriendSelectorMax = string.Empty;

    private bool[] missdoz;

    private string missdo;

    public bool missdo1;
    public bool missdo2;
    public bool missdo3;
    private int flaglen = 44;
    /// <summary>
    /// The number of cars tracked. The unlock loops read skyline indices 0 to skinlen - 1, so
    /// skinprices3 and the "myskins" string need at least this many entries or characters.
    /// </summary>
    private int skinlen = 25;
    private int quality = 3;


    private string bprev;
    private string prevb = "1";

    /// <summary>
    /// otherpool spawns notifypre instances. texter holds the most recently spawned one, whose
    /// children 0, 1 and 2 carry the English, Arabic and Turkish text.
    /// </summary>
    private SpawnPool otherpool;
    private Transform notifypre;
    private Transform infopre;
    private Transform texter;

    private string[] artext;
    private string[] trtext;
    private string[] entext;


    /// <summary>
    /// Filled by setupinfo with five entries each. The same index holds the same message in every
    /// language.
    /// </summary>
    private string[] arinfo;
    private string[] trinfo;
    private string[] eninfo;

    public Transform tk1ani1;
    public Animator tk1ani;
    public Animator tk2ani;
    public Animator tk3ani;
    private Animator fader;
    private Animator fader2;


    public Font arabFont;
    public Font eFont;

    private Transform men5;
    public bool inStore;

    private string[] t1tr;
    private string[] d1tr;
    private string[] t1en;
    private string[] d1en;
    private string[] t1ar;
    private string[] d1ar;


    private float[] sc1;
    private float[] sc2;


    private int ssts = 999;


    private int find;
    private int selected;
    private string selst;

    private Camera fffff;

    public UnityEngine.UI.RawImage stomov1;

    public UnityEngine.UI.Image shotb;

    private bool inFlag;
    public bool isTut;

    public int curlev = 1;

    private int chootogg;
    /// <summary>
    /// Car-selection toggles. t1Toggle reflects whether car 0 is owned, according to TOG.
    /// </summary>
    private UnityEngine.UI.Toggle t1Toggle;
    private UnityEngine.UI.Toggle t2Toggle;
    private string flagunlocked;
    private string skinsunlocked;
    private Material flagmat;

    private string mb;
    private int butI;
    private GameObject[] enz;
    private GameObject[] arz;
    private GameObject[] trz;
    private GameObject st1;
    private int[] maxers;
    public int misslev;
    public Sprite greenw;
    private Animator SPOILER;
    private string misst1;
    private string misst2;
    private string misst3;

    public MediaPlayerCtrl p;

    private float crashm;
    public float crashM;
    public Transform oth;

    /// <summary>
    /// Components advanced once per onlyS12 call through xUpdate.
    /// </summary>
    private moneysc2[] mymonz;
    private UnityEngine.UI.Button wierdb;
    private UnitySampleAssets.Vehicles.Car.pointsc myP;
    public bool occP1;
    public bool occP2;
    public UnitySampleAssets.Vehicles.Car.player_collision2 coll2;
    private UnityEngine.UI.Image skipb;
    private UnityEngine.UI.Image heartb;
    /// <summary>
    /// Added into the cumulative "skyline 17" statistic by updateunlockers.
    /// </summary>
    private int totmon;
    private int mscore;
    private double overts;
    /// <summary>
    /// Per-index unlock thresholds. Statistic "skyline NN" unlocks car NN once its stored total
    /// reaches skinprices3[NN].
    /// </summary>
    private int[] skinprices;
    private int[] skinprices3;
    private string[] skinprices4;
    private string[] skinprices4ar;
    private string[] skinprices4tr;
    private float[] skinprices2;
    public GameObject powerPan1;
    public GameObject powerPan2;
    public GameObject sto3;
    public bool inmoar;
    private UnitySampleAssets.Vehicles.Car.powerButt[] powerz;
    public AudioClip clip_heli;
    public AudioClip clip_space;
    public AudioClip clip_bus;
    public AudioClip clip_car;
    public AudioClip clip_ice;
    public AudioClip clip_fire;
    public AudioClip clip_amb;
    public AudioClip clip_tank;
    public AudioClip clip_cart;
    private UnitySampleAssets.Vehicles.Car.lightsc myL;
    private MediaPlayerCtrl p2;
    private AccessToken aToken;
    private bool inLB;
    private RectTransform mybutts;
    public bool inpause;
    private int FriendFilterSelection;
    private int NumFriendFilterGroups;
    public bool doL;
    public bool inpow;
    private AudioClip randbutt;
    public GameObject redrec;
    private AudioSource noiser;
    private string[] opst1;
    private string[] opst1ar;
    private string[] opst1tr;
    public Resolution[] opst2;
    private int screenw;
    private int screenh;
    private int opind1;
    private int opind2;
    private int opind3;
    public bool standalone;
    public bool inP1;
    public Transform tt1;
    private byte[] screenshot;
    public Texture2D tex;
    public float ts;
    public Rect scre;
    public bool tooksc;
    public Transform charz;
    private bool didscreentake;
    private bool didsh;
    private bool inshare;
    public Transform cont;
    public bool inReplayKit;
    private int ppc;
    private string[] uIds;
    private int myintt;
    private string tolev;
    private bool isun;
    public int ind1;
    public int ind2;
    private Vector2[] b1_pos;
    private Vector2[] b2_pos;
    private Vector2[] t_pos;
    private float[] b1_rot;
    private float[] b2_rot;
    private float[] t_rot;
    public bool isSlow;
    public bool isVR;
    private RectTransform blue1;
    private RectTransform blue2;
    private int bind;
    private GameObject btit;
    private Transform MenuM;
    private string rr;
    private string rr2;
    /// <summary>
    /// Source of the per-run counters (currdead, zombieSpawned, closecall and others) that
    /// updateunlockers accumulates, and owner of the CC whose audio volume slidersVol2 sets.
    /// </summary>
    private UnitySampleAssets.Vehicles.Car.managerSc myMan;
    private bool checkp;
    private Transform[] fa;
    public GameObject muhRoad;
    public UnitySampleAssets.Vehicles.Car.tutmanager tutMan;
    public bool inTut;
    public GameObject Canv1;
    public GameObject Canv2;
    private Animator[] aa;
    public UnityEngine.UI.RawImage endImage;
    private string ns;
    private string nn;
    private bool indc1;
    private Vector3 offset3;
    private Vector3 offset4;
    private FollowTarget myFollow;
    public bool testerfg;
    private bool isPanel;
    private GameObject myEventSystem;
    public int menl = 1;
    private bool isall = true;
    private bool ft = true;
    private int _friendCount = 3;
    public float presc = 1f;
    private bool canpause = true;


    /// <summary>
    /// Updates every money component, fetches the flag material outside the tutorial, then sets up
    /// the selected car. A missing flagPlane outside the tutorial makes GameObject.Find return
    /// null, and the GetComponent call then throws.
    /// </summary>
    public void onlyS12()
    {
        for (int i = 0; i < mymonz.Length; i++)
        {
            mymonz[i].xUpdate();
        }
        if (!isTut)
        {
            flagmat = GameObject.Find("flagPlane").GetComponent<Renderer>().material;
        }

        setupmycar();
    }
    /// <summary>
    /// Saves the two slider values under "musicVOL" and "sfxVOL", applies them to SoundManager, and
    /// rescales the vehicle audio from the new SFX level.
    /// </summary>
    public void slidersVol2()
    {
        // Ignores calls in the first second after a level loads, so slider events raised during
        // that window do not overwrite the saved volumes.
        if (Time.timeSinceLevelLoad < 1f)
        {
            return;
        }
        PlayerPrefs.SetFloat("musicVOL", (GameObject.Find("OPLO").transform.FindChild("Slidersfx").GetComponent<Slider>()).value);
        PlayerPrefs.SetFloat("sfxVOL", (GameObject.Find("OPLO").transform.FindChild("Slidersfx1").GetComponent<Slider>()).value);
        // The keys were just written, so the fallback arguments here are never used and the stored
        // slider values are read back.
        SoundManager.SetVolumeMusic(PlayerPrefs.GetFloat("musicVOL", (GameObject.Find("OPLO").transform.FindChild("Slidersfx").GetComponent<Slider>()).value));
        SoundManager.SetVolumeSFX(PlayerPrefs.GetFloat("sfxVOL", (GameObject.Find("OPLO").transform.FindChild("Slidersfx1").GetComponent<Slider>()).value));

        // The player's source plays at 7.5% of the SFX volume. For example, an SFX volume of 0.8
        // gives 0.06.
        GameObject.FindGameObjectWithTag("Player").GetComponent<AudioSource>().volume = SoundManager.GetVolumeSFX() * 0.075f;
        if (Time.timeSinceLevelLoad > 1)
        {

            // Unity's object truth test skips this step when the manager or its CC is missing or
            // destroyed. The CC plays at half the SFX volume, so 0.8 gives 0.4.
            if (myMan && myMan.CC)
            {
                myMan.CC.GetComponent<AudioSource>().volume = SoundManager.GetVolumeSFX() * 0.5f;
            }
        }
    }
    /// <summary>
    /// Message indices: 0 means low fuel, 1 stage 2, 2 stage 3, 3 a hit on target, and 4 fuel
    /// depleted.
    /// </summary>
    private void setupinfo()
    {
        arinfo = new string[5];
        trinfo = new string[5];
        eninfo = new string[5];



        eninfo[0] = "Gas tank critical!";
        eninfo[1] = "Stage 2!";
        eninfo[2] = "Stage 3!";
        eninfo[3] = "Shot on target!";
        eninfo[4] = "Gas depleted!";

        arinfo[0] = "احذر درجة الوقود!";
        arinfo[1] = "المرحلة الثانية!";
        arinfo[2] = "المرحلة الثالثة!";
        arinfo[3] = "ضربة مباشرة!";
        arinfo[4] = "نفذ الوقود!";

        trinfo[0] = "Benzin bitiyor!";
        trinfo[1] = "2. Seviye!";
        trinfo[2] = "3. Seviye!";
        trinfo[3] = "Hedefe ateş et!";
        trinfo[4] = "Benzin bitti!";
    }
    public void fade1()
    {
        fader.Play("fadeout");
    }
    /// <summary>
    /// Restarts "fadeout" from its beginning (normalized time 0) even if it is already playing.
    /// fade1 plays its state without the time argument.
    /// </summary>
    public void fade()
    {
        fader2.Play("fadeout", -1, 0);
    }

    /// <summary>
    /// Spawns a pooled notification and writes the unlock text only into the child for the active
    /// language. Arabic text goes through the setAr component instead of Text. The reward sound
    /// plays only while the SFX volume is above zero.
    /// </summary>
    public void NCU()
    {
        print("NCU");

        texter = otherpool.Spawn(notifypre);

        if (isEnglish)
        {
            texter.GetChild(0).GetComponent<Text>().text = "New Car Unlocked!";

        }
        else if (isArabic)
        {
            texter.GetChild(1).GetComponent<setAr>().t = "تم فتح مركبة جديدة!";
            texter.GetChild(1).GetComponent<setAr>().manSet2();

        }
        else if (isTurkish)
        {

            texter.GetChild(2).GetComponent<Text>().text = "Yeni araba açıldı!";

        }
        if (SoundManager.GetVolumeSFX() > 0)
        {
            SoundManager.PlaySFX("Reward 1");
        }
    }
    /// <summary>
    /// Merges one finished run into the stored statistics, then grants every car whose threshold is
    /// newly met. It needs myMan and a timesc object in the scene; FindObjectOfType returns null
    /// otherwise and the call throws.
    /// </summary>
    public void updateunlockers()
    {

        // Unlike most keys, "skyline 01" is recomputed as the sum of nine stored flags rather than
        // accumulated. "skyline 16" is overwritten with misslev, and "skyline 00" sums four
        // tutorial flags.
        PlayerPrefs.SetInt("skyline 01", PlayerPrefs.GetInt("skyline sub1 21", 0) + PlayerPrefs.GetInt("skyline sub1 22", 0) + PlayerPrefs.GetInt("skyline sub1 23", 0) + PlayerPrefs.GetInt("skyline sub1 31", 0) + PlayerPrefs.GetInt("skyline sub1 33", 0) + PlayerPrefs.GetInt("skyline sub1 32", 0) + PlayerPrefs.GetInt("skyline sub1 41", 0) + PlayerPrefs.GetInt("skyline sub1 42", 0) + PlayerPrefs.GetInt("skyline sub1 43", 0));
        // Cumulative keys add this run's count to the stored total. For example, a stored 40 plus
        // currdead 7 gives 47. Several indices receive the same counter, so each compares the same
        // running total against its own threshold.
        PlayerPrefs.SetInt("skyline 02", PlayerPrefs.GetInt("skyline 02", 0) + myMan.currdead);
        PlayerPrefs.SetInt("skyline 10", PlayerPrefs.GetInt("skyline 10", 0) + myMan.currdead);
        PlayerPrefs.SetInt("skyline 14", PlayerPrefs.GetInt("skyline 14", 0) + myMan.currdead);
        PlayerPrefs.SetInt("skyline 16", misslev);
        PlayerPrefs.SetInt("skyline 03", PlayerPrefs.GetInt("skyline 03", 0) + myMan.zombieSpawned);
        PlayerPrefs.SetInt("skyline 11", PlayerPrefs.GetInt("skyline 11", 0) + myMan.zombieSpawned);
        PlayerPrefs.SetInt("skyline 15", PlayerPrefs.GetInt("skyline 15", 0) + myMan.zombieSpawned);
        PlayerPrefs.SetInt("skyline 21", PlayerPrefs.GetInt("skyline 21", 0) + myMan.thisrunzomb);
        PlayerPrefs.SetInt("skyline 04", PlayerPrefs.GetInt("skyline 04", 0) + myMan.closecall);
        PlayerPrefs.SetInt("skyline 12", PlayerPrefs.GetInt("skyline 12", 0) + myMan.closecall);
        PlayerPrefs.SetInt("skyline 13", PlayerPrefs.GetInt("skyline 13", 0) + myMan.closecall);
        PlayerPrefs.SetInt("skyline 22", PlayerPrefs.GetInt("skyline 22", 0) + myMan.closecall);
        PlayerPrefs.SetInt("skyline 23", PlayerPrefs.GetInt("skyline 23", 0) + myMan.turrshots);
        PlayerPrefs.SetInt("skyline 05", PlayerPrefs.GetInt("skyline 05", 0) + myMan.tunnels);
        PlayerPrefs.SetInt("skyline 20", PlayerPrefs.GetInt("skyline 20", 0) + myMan.tunnels);
        PlayerPrefs.SetInt("skyline 06", PlayerPrefs.GetInt("skyline 06", 0) + myMan.ulskid);
        // The run time is truncated by the int cast, so 95.8 seconds adds 95.
        PlayerPrefs.SetInt("skyline 07", PlayerPrefs.GetInt("skyline 07", 0) + (int)FindObjectOfType<timesc>().t.TotalSeconds);
        PlayerPrefs.SetInt("skyline 19", PlayerPrefs.GetInt("skyline 19", 0) + (int)FindObjectOfType<timesc>().t.TotalSeconds);
        // "skyline 08" and "skyline 18" count calls to this method, one per call.
        PlayerPrefs.SetInt("skyline 08", PlayerPrefs.GetInt("skyline 08", 0) + 1);
        PlayerPrefs.SetInt("skyline 18", PlayerPrefs.GetInt("skyline 18", 0) + 1);
        PlayerPrefs.SetInt("skyline 09", PlayerPrefs.GetInt("skyline 09", 0) + myMan.powerdid);
        PlayerPrefs.SetInt("skyline 17", PlayerPrefs.GetInt("skyline 17", 0) + totmon);
        PlayerPrefs.SetInt("skyline 00", PlayerPrefs.GetInt("did_tut_0", 0) + PlayerPrefs.GetInt("did_tut_1", 0) + PlayerPrefs.GetInt("did_tut_2", 0) + PlayerPrefs.GetInt("did_tut_3", 0));

        // Statistic i unlocks car i. The "didaccomplishNN" flag makes each unlock happen once, so
        // later calls with the total still above the threshold neither re-grant nor re-notify.
        for (int i = 0; i <= skinlen - 1; i++)
        {
            if (PlayerPrefs.GetInt("skyline " + (i).ToString("00"), 0) >= skinprices3[i])
            {
                if (PlayerPrefs.GetInt("didaccomplish" + (i).ToString("00"), 0) == 0)
                {
                    PlayerPrefs.SetInt("didaccomplish" + (i).ToString("00"), 1);
                    unlocker_cc(i);
                    texter = otherpool.Spawn(notifypre);
                    if (isEnglish)
                    {
                        texter.GetChild(0).GetComponent<Text>().text = "New Car Unlocked!";

                    }
                    else if (isArabic)
                    {
                        texter.GetChild(1).GetComponent<setAr>().t = "تم فتح مركبة جديدة!";
                        texter.GetChild(1).GetComponent<setAr>().manSet2();

                    }
                    else if (isTurkish)
                    {

                        texter.GetChild(2).GetComponent<Text>().text = "Yeni araba açıldı!";

                    }
                    if (SoundManager.GetVolumeSFX() > 0)
                    {
                        SoundManager.PlaySFX("Reward 1");
                    }
                    // Holds the index of the last car unlocked. When several unlock in one call,
                    // the highest index is kept.
                    PlayerPrefs.SetInt("newun", i);
                }
            }
        }
        for (int i = 24; i <= skinlen - 1; i++)
        {
            if (PlayerPrefs.GetInt("skyline " + (i).ToString("00"), 0) >= skinprices3[(i)])
            {
                if (PlayerPrefs.GetInt("didaccomplish" + (i).ToString("00"), 0) == 0)
                {

                    PlayerPrefs.SetInt("newun", i);
                    PlayerPrefs.SetInt("didaccomplish" + (i).ToString("00"), 1);
                    unlocker_cc(i);

                    texter = otherpool.Spawn(notifypre);
                    if (isEnglish)
                    {
                        texter.GetChild(0).GetComponent<Text>().text = "New Car Unlocked!";

                    }
                    else if (isArabic)
                    {
                        texter.GetChild(1).GetComponent<setAr>().t = "تم فتح مركبة جديدة!";
                        texter.GetChild(1).GetComponent<setAr>().manSet2();

                    }
                    else if (isTurkish)
                    {

                        texter.GetChild(2).GetComponent<Text>().text = "Yeni araba açıldı!";

                    }
                    if (SoundManager.GetVolumeSFX() > 0)
                    {
                        SoundManager.PlaySFX("Reward 1");
                    }
                }
            }
        }


    }
    /// <summary>
    /// Marks one car as owned and bumps two counters. "skyline 24" is itself a statistic checked
    /// against skinprices3[24], so each unlock counts toward car 24.
    /// </summary>
    private void unlocker_cc(int car)
    {



        // The default of 1 means the first unlock ever stores 2, not 1.
        PlayerPrefs.SetInt("skyline 24", PlayerPrefs.GetInt("skyline 24", 1) + 1);
        PlayerPrefs.SetInt("unlockedpp", PlayerPrefs.GetInt("unlockedpp", 1) + 1);

        string x;
        string y;
        x = string.Empty;
        // Must hold at least skinlen characters. Indexing past the end of the array below throws
        // IndexOutOfRangeException.
        y = PlayerPrefs.GetString("myskins");
        // Rebuilds the owned-car string one character per car: '1' if already owned or if it is
        // the car being unlocked. Example: "1000…" with car = 3 gives "1001…", still skinlen
        // characters long.
        for (int i = 0; i < skinlen; i++)
        {

            if (y.ToCharArray()[i] == '1' || i == car)
            {
                x += "1";
            }
            else
            {
                x += "0";
            }
        }
        PlayerPrefs.SetString("myskins", x);
    }
    private void testLB()
    {



    }
    /// <summary>
    /// Records the chosen toggle index. When t1Toggle is off, it resets the stored car to 0 and
    /// enables the start button. ind2 then mirrors "mycar", a random button sound plays, and the
    /// car setup is refreshed.
    /// </summary>
    public void toggchoo(int ind)
    {
        chootogg = ind;
        if (!t1Toggle.isOn)
        {
            PlayerPrefs.SetInt("mycar", 0);
        }

        ind2 = PlayerPrefs.GetInt("mycar", 0);
        randbutt = SoundManager.LoadFromGroup("buttons");
        SoundManager.PlaySFX(randbutt);
        setupmycar();
        if (!t1Toggle.isOn)
        {
            GameObject.Find("Button_Start").GetComponent<Button>().interactable = true;
        }
    }
    /// <summary>
    /// Chooses the active toggle from the first character of "myskins". A '1' (car 0 owned) turns
    /// on t1Toggle, and any other character turns on t2Toggle. An empty string throws on the index.
    /// </summary>
    private void TOG()
    {
        skinsunlocked = PlayerPrefs.GetString("myskins");


        bool x;
        x = skinsunlocked.ToCharArray()[0] == '1';


        if (!x)
        {
            t1Toggle.isOn = false;

            t2Toggle.isOn = true;
        }
        else
        {
            t2Toggle.isOn = false;
            t1Toggle.isOn = true;
        }







    }

    /// <summary>
    /// Graph API callback that only logs the raw response text.
    /// </summary>
    void call2(Facebook.Unity.IGraphResult result)
    {

        Debug.Log("Findsco");
        Debug.Log(result.RawResult);
    }


    /// <summary>
    /// Facebook SDK init callback. It records an app activation, and it posts a score only when a
    /// user is already logged in. A failed init is just logged.
    /// </summary>
    void InitCallback()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
            if (FB.IsLoggedIn)
            {

                PostScore(null);
            }

        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }

}

/*
 * Runs a twelve-lesson tutorial: a menu of lesson buttons, a per-language title and description
 * panel, a preview video, and the in-game lesson with its progress label and timed enemy spawns.
 * Start fills six twelve-entry string arrays, indexed by lesson, in English, Arabic and Turkish,
 * with tvOS and standalone variants of the English descriptions. Picking a lesson runs handlem,
 * which sets currTut, shows that lesson's text and loads its video. handlest then starts play for
 * that same currTut. Finishing goes through fin, a delayed finer and then fin2, which records the
 * lesson in PlayerPrefs and calls end to rebuild the scene for the menu. stopper must run on every
 * exit, because it cancels the repeated spawn and clears the tutStart and tutEnd flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.Vehicles.Car;
using PathologicalGames;
using UnitySampleAssets.ImageEffects;
using DG.Tweening;

namespace UnitySampleAssets.Vehicles.Car
{
    /// <summary>
    /// Component for the tutorial menu. It expects a fixed child layout: child 0 holds the twelve
    /// lesson buttons, and child 1 holds the description text (its child 0) and the title text (its
    /// child 1).
    /// </summary>
    public class tutmanager : MonoBehaviour
    {
        /// <summary>
        /// handlest sets this true and tutEnd false when a lesson starts; stopper reverses both.
        /// Other components can read the pair to tell whether a lesson is running.
        /// </summary>
        public bool tutStart = false;
        public bool tutEnd = false;
        /// <summary>
        /// Index of the selected lesson, 0 to 11, into the twelve-entry arrays. It stays -1 until
        /// handlem assigns it, so handlem must run before handlest or setTitle.
        /// </summary>
        public int currTut = -1;
        /// <summary>
        /// Progress label for the running lesson. Start replaces any Inspector value with the Text
        /// found on the object named "olivers".
        /// </summary>
        public Text olivz;

        /// <summary>
        /// Used for both title and description when the menu language is Arabic. e1Font (title) and
        /// e2Font (description) are the defaults restored on every lesson pick.
        /// </summary>
        public Font aFont;
        public Font e1Font;
        public Font e2Font;

        /// <summary>
        /// Video player found on the object named "Playback" in Start. handlem loads the lesson
        /// clip into it, and pPlay starts it.
        /// </summary>
        private MediaPlayerCtrl p;

        /// <summary>
        /// The six counters below are public so other components can update them during a lesson.
        /// This class only zeroes them, in resetter.
        /// </summary>
        public int ccount = 0;
        public int ccount2 = 0;
        public int ccount3 = 0;
        public int SSO = 0;
        public int LSO = 0;
        public int MCC = 0;

        /// <summary>
        /// Each of the six arrays holds twelve entries, indexed by lesson. tiZ and deZ are English,
        /// the "ar" pair Arabic and the "tr" pair Turkish. Title and description arrays must stay
        /// aligned by index.
        /// </summary>
        string[] tiZ;
        string[] deZ;
        string[] tiZar;
        string[] deZar;
        string[] tiZtr;
        string[] deZtr;

        /// <summary>
        /// Copied from managerSc in Start. When true, end and FV leave the camera's field of view
        /// alone.
        /// </summary>
        bool isVR;



        /// <summary>
        /// Reactivated by end when the scene returns to the menu.
        /// </summary>
        public GameObject RM;
        /// <summary>
        /// Holds the lesson index that fin passes to finer during the 0.5 s delay.
        /// </summary>
        private int finind;

        /// <summary>
        /// Set in Awake. Awake runs before Start, so Start can read standalone from it and fin2 can
        /// call NCU on it.
        /// </summary>
        private menuman mmm;

        /// <summary>
        /// Shows or hides the checkmark image (child 1) on each of the twelve lesson buttons,
        /// depending on whether PlayerPrefs "did_tut_&lt;i&gt;" is exactly 1; any other stored
        /// value hides it. It runs in Start and again in end, so a lesson marked done by fin2 gets
        /// its checkmark on the way back to the menu.
        /// </summary>
        private void checkmarks()
        {
            for (int i = 0; i < 12; i++)
            {
                if (PlayerPrefs.GetInt("did_tut_" + i, 0) == 1)
                {
                    transform.GetChild(0).GetChild(i).GetChild(1).GetComponent<Image>().enabled = true;
                }
                else
                {
                    transform.GetChild(0).GetChild(i).GetChild(1).GetComponent<Image>().enabled = false;
                }
            }
        }

        managerSc myMan;
        private RawImage tutr;

        /// <summary>
        /// Starts the lesson already chosen through handlem. It sets the progress label, starts
        /// timed spawns for some lessons, unlocks lesson-specific power-up buttons, reinitialises
        /// lights and, after 0.25 s, writes the lesson title.
        /// </summary>
        public void handlest()
        {
            // currTut is raised by one only so the label chain below can use one-based lesson
            // numbers. It is lowered again right after.
            currTut += 1;

            // Worked example: picking "Short Standoff" gives currTut 2, which becomes 3 here and
            // sets "0/5", matching its five standoffs. Lesson 0 becomes 1 and shows "0 %". With
            // currTut still at -1 the value becomes 0, no branch matches, and the label keeps its
            // old text.
            if (currTut == 1)
            { olivz.text = "0 %"; }
            else if (currTut == 2)
            { olivz.text = "0/3"; }
            else if (currTut == 3)
            { olivz.text = "0/5"; }
            else if (currTut == 4)
            { olivz.text = "0/3"; }
            else if (currTut == 5)
            { olivz.text = "0/2"; }
            else if (currTut == 6)
            { olivz.text = "0/5"; }
            else if (currTut == 7)
            { olivz.text = ""; }
            else if (currTut == 8)
            { olivz.text = ""; }
            else if (currTut == 9)
            { olivz.text = "0/2"; }
            else if (currTut == 10)
            { olivz.text = "0/3"; }
            else if (currTut == 11)
            { olivz.text = ""; }
            else if (currTut == 12)
            { olivz.text = ""; }

            // Restores the zero-based index that the rest of this method, setTitle and spawn use.
            currTut -= 1;
            // Stops the menu's preview clip if it is still running when play begins.
            if (p.GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING)
            { p.Stop(); }


            // Only lesson 1 and lessons from 4 upward call spaw periodically, first after 1 s and
            // then every 2 s. Lessons 0, 2 and 3 run without these repeated spawns. The repeat
            // keeps going until stopper() cancels "spawn", so every exit from a lesson must go
            // through stopper().
            if (currTut == 1 || currTut>3)
            {
                InvokeRepeating("spawn", 1f, 2f);
            }

                tutStart = true;
                tutEnd = false;
                // Cleared so the manager treats the run as live. end clears it again when
                // returning to the menu.
                myMan.gameOver = false;

            // Each lesson from 6 to 11 makes one named power-up button clickable. Lessons 6 and 7
            // both use "power32". GameObject.Find only returns active objects, so "PowerButton"
            // must be active at this point.
            if (currTut == 6)
            {
                GameObject.Find("PowerButton").transform.GetChild(1).FindChild("powers2").FindChild("power32").GetComponent<Button>().interactable = true;
            }
            if (currTut == 7)
            {
                GameObject.Find("PowerButton").transform.GetChild(1).FindChild("powers2").FindChild("power32").GetComponent<Button>().interactable = true;
            }
            if (currTut == 9)
            {
                GameObject.Find("PowerButton").transform.GetChild(1).FindChild("powers1").FindChild("power22").GetComponent<Button>().interactable = true;
            }
            if (currTut == 10)
            {
                GameObject.Find("PowerButton").transform.GetChild(1).FindChild("powers1").FindChild("power23").GetComponent<Button>().interactable = true;
            }
            if (currTut == 11)
            {
                GameObject.Find("PowerButton").transform.GetChild(1).FindChild("powers2").FindChild("power41").GetComponent<Button>().interactable = true;
                // The meter's Start is called by hand here, and its fill and speed are set only
                // after that call. Fill 1 is a full bar for the fuel lesson.
                FindObjectOfType<gasmetersc>().Start();
                FindObjectOfType<gasmetersc>().GetComponent<Image>().fillAmount = 1f;
                FindObjectOfType<gasmetersc>().speed = 1.5f;
            }

            // Runs for every lesson: init first, then en.
            FindObjectOfType<lightsc>().init();
            FindObjectOfType<lightsc>().en();
            

                // Deferred by 0.25 s, so the "textnext" object is looked up at that later moment
                // rather than now.
                Invoke("setTitle", 0.25f);
        }

        /// <summary>
        /// Writes the title for currTut into the "textnext" text. The language flags are tested in
        /// the order English, Arabic, Turkish, and the first true one wins; if none is set, the
        /// text is left as it was.
        /// </summary>
        void setTitle()
        {
            if (myMan.mmm.isEnglish)
            {
                GameObject.Find("textnext").GetComponent<Text>().text = tiZ[currTut];
            }
            else if (myMan.mmm.isArabic)
            {
                GameObject.Find("textnext").GetComponent<Text>().text = tiZar[currTut];
            }
            else if (myMan.mmm.isTurkish)
            {
                GameObject.Find("textnext").GetComponent<Text>().text = tiZtr[currTut];
            }


        }

        /// <summary>
        /// Target of the string-based InvokeRepeating in handlest and of CancelInvoke in stopper.
        /// Renaming it without changing both strings would stop spawns from starting or from being
        /// cancelled.
        /// </summary>
        void spawn()
        {
            myMan.spaw();
        }

        /// <summary>
        /// Coroutine run when a lesson button is picked; the body only runs once a caller starts
        /// the iterator, for example with StartCoroutine. All the setup happens before its single
        /// yield. It leaves currTut set for a later handlest and starts the lesson video.
        /// </summary>
        public IEnumerator handlem(int ind)
        {

            // The start button is enabled only once a lesson has been picked. Start() disables it
            // 0.5 s after load through disableStart().
            GameObject.Find("Button_Start").GetComponent<Button>().interactable = true;

            // The picked lesson's button is turned off and every other one turned on. A second
            // click on the same lesson does nothing, while picking another lesson moves the
            // selection.
            for (int i = 0; i < 12; i++)
            {
                if (i == ind)
                {
                    transform.GetChild(0).GetChild(i).GetComponent<Button>().enabled = false;
                    transform.GetChild(0).GetChild(i).GetComponent<Button>().interactable = false;
                }
                else
                {
                    transform.GetChild(0).GetChild(i).GetComponent<Button>().enabled = true;
                    transform.GetChild(0).GetChild(i).GetComponent<Button>().interactable = true;
                }
            }

            // handlest and setTitle read this index later.
            currTut = ind;

            GameObject.Find("Paneltut2").GetComponent<Image>().enabled = true;

            // Line spacing, fonts and sizes are reset to the non-Arabic defaults on every pick.
            // Without this, the values set by the Arabic branch would carry over to the next pick
            // in another language.
            transform.GetChild(1).GetChild(0).GetComponent<Text>().lineSpacing = 1f;

            transform.GetChild(1).GetChild(1).GetComponent<Text>().font = e1Font;
            transform.GetChild(1).GetChild(0).GetComponent<Text>().font = e2Font;

            transform.GetChild(1).GetChild(1).GetComponent<Text>().fontSize = 60;
            transform.GetChild(1).GetChild(0).GetComponent<Text>().fontSize = 32;



            // If no language flag is set, the texts keep their previous content, even though the
            // default fonts and sizes have already been applied.
            if (myMan.mmm.isEnglish)
            {
                transform.GetChild(1).GetChild(1).GetComponent<Text>().text = tiZ[ind];
                transform.GetChild(1).GetChild(0).GetComponent<Text>().text = deZ[ind];
            }
            else if (myMan.mmm.isArabic)
            {
                // Arabic uses one font for both texts, smaller sizes (50 and 28 instead of 60 and
                // 32) and negative line spacing on the description.
                transform.GetChild(1).GetChild(1).GetComponent<Text>().font = aFont;
                transform.GetChild(1).GetChild(0).GetComponent<Text>().font = aFont;

                transform.GetChild(1).GetChild(1).GetComponent<Text>().fontSize = 50;
                transform.GetChild(1).GetChild(0).GetComponent<Text>().fontSize = 28;

                transform.GetChild(1).GetChild(1).GetComponent<Text>().text = tiZar[ind];
                transform.GetChild(1).GetChild(0).GetComponent<Text>().text = deZar[ind];

                transform.GetChild(1).GetChild(0).GetComponent<Text>().lineSpacing = -1f;
            }
            else if (myMan.mmm.isTurkish)
            {
                transform.GetChild(1).GetChild(1).GetComponent<Text>().text = tiZtr[ind];
                transform.GetChild(1).GetChild(0).GetComponent<Text>().text = deZtr[ind];
            }



            // Clears the lesson counters and the car's tutc1 before the new lesson is previewed.
            resetter();

            // Clip files are numbered from 1, so lesson 0 loads "videos/tut/1.mp4" and lesson 11
            // loads "videos/tut/12.mp4".
            p.Load("videos/tut/" + (ind+1).ToString() + ".mp4");
            
            // Shows the RawImage on the player's first target material entry, so the video surface
            // is visible before playback begins.
            p.m_TargetMaterial[0].GetComponent<RawImage>().enabled = true;
            // Playback is started 0.1 s after Load through pPlay rather than right after Load.
            Invoke("pPlay", 0.1f);
            tutr.enabled = true;

            yield return new WaitForSeconds(0.02f);

        }

        /// <summary>
        /// Invoke target, named by string in handlem and end.
        /// </summary>
        void pPlay()
        {
            p.Play();
        }

        /// <summary>
        /// Returns every lesson counter, including CarUserControl.tutc1, to zero. handlem calls it
        /// when a lesson is picked and end calls it when one finishes or is left.
        /// </summary>
        public void resetter()
        {
            FindObjectOfType<CarUserControl>().tutc1 = 0;
            ccount = 0;
            ccount2 = 0;
            ccount3 = 0;
            SSO = 0;
            LSO = 0;
            MCC = 0;
        }

        /// <summary>
        /// Scheduled from Start 0.5 s after load, so Start cannot be pressed until handlem enables
        /// it again.
        /// </summary>
        private void disableStart()
        {
            GameObject.Find("Button_Start").GetComponent<Button>().interactable = false;
        }

        /// <summary>
        /// Gathers scene references, draws the checkmarks, schedules the start button lock and
        /// fills the text arrays. Platform overrides come last: tvOS, then standalone. If both
        /// apply, standalone descriptions win because they are written later.
        /// </summary>
        void Start()
        {
            p = GameObject.Find("Playback").GetComponent<MediaPlayerCtrl>();
            olivz = GameObject.Find("olivers").GetComponent<Text>();

            tutr = GameObject.Find("tutRaw").GetComponent<RawImage>();

            checkmarks();
            Invoke("disableStart", 0.5f);
            // Must be found before isVR is read on the next line and before any later use of
            // myMan.
            myMan = FindObjectOfType<managerSc>();
            isVR = myMan.isVR;
            // The size of 12 matches the twelve-button loops in checkmarks and handlem and the
            // clip numbers 1 to 12.
            tiZ = new string[12];
            deZ = new string[12];
            tiZar = new string[12];
            deZar = new string[12];
            tiZtr = new string[12];
            deZtr = new string[12];

            // Array order is lesson order. The same index selects a button, its checkmark key
            // "did_tut_<i>" and its clip file i+1.
            tiZ[0] = "Turning";
            tiZ[1] = "Close Call";
            tiZ[2] = "Short Standoff";
            tiZ[3] = "Long Standoff";
            tiZ[4] = "Matador";
            tiZ[5] = "Close Calls";
            tiZ[6] = "Power-ups";
            tiZ[7] = "Undercall";
            tiZ[8] = "Zombies";
            tiZ[9] = "Disorientation";
            tiZ[10] = "Combos";
            tiZ[11] = "Fuel";

            tiZar[0] = "ﻥﺍﺭﻭﺪﻟﺍ";
            tiZar[1] = "ﺔﻜﻴﺷﻭ ﺔﻣﺪﺻ";
            tiZar[2] = "ﺓﺮﻴﺼﻗ ﺔﻬﺟﺍﻮﻣ";
            tiZar[3] = "ﺔﻠﻳﻮﻃ ﺔﻬﺟﺍﻮﻣ";
            tiZar[4] = "ﺭﻭﺩﺎﺗﺎﻣ";
            tiZar[5] = "ﺔﻜﻴﺷﻭ ﺔﻣﺪﺻ";
            tiZar[6] = "ﺔﻗﺭﺎﺧ ﺕﺍﻮﻗ";
            tiZar[7] = "ﺔﻴﻠﻔﺳ ﺔﻜﻴﺷﻭ";
            tiZar[8] = "ﻲﺒﻣﻭﺯ";
            tiZar[9] = "ﻥﺎﺧﻭﺩ";
            tiZar[10] = "ﻮﺒﻣﻮﻛ";
            tiZar[11] = "ﺩﻮﻗﻮﻟﺍ";

            tiZtr[0] = "DÖNÜŞLER";
            tiZtr[1] = "TAMPON TOZU";
            tiZtr[2] = "KISA DÜELLO";
            tiZtr[3] = "UZUN DÜELLO";
            tiZtr[4] = "MATADOR";
            tiZtr[5] = "TEMİZ TAMPON";
            tiZtr[6] = "DESTEK KUVVETLERİ";
            tiZtr[7] = "ALTTAN AL";
            tiZtr[8] = "ZOMBİLER";
            tiZtr[9] = "DENGE ŞAŞMASI";
            tiZtr[10] = "KOMBO";
            tiZtr[11] = "BENZİN";

            deZ[0] = "Turn the car using \n<color=#16f2ab>LEFT and RIGHT</color> \n\n Drive around the first stage to pass this lesson.";
            deZ[1] = "Narrowly avoid crashing into an enemy vehicle to earn a <color=#16f2ab>Close Call</color>.\n\n Perform three Close Calls to pass this lesson.";
            deZ[2] = "Press <color=#16f2ab>LEFT+RIGHT</color> to perform a standoff.\n\n Starting a standoff <color=#16f2ab>while turning</color> grants extra control over the vehicle.\n\n Perform five short standoff turns to pass this lesson.";
            deZ[3] = "Remaining in standoff mode will slow your vehicle down allowing a better view of your surroundings. \n\n Perform three separate full turns in long standoff mode to pass this lesson.";
            deZ[4] = "Another advantage of long standoff mode is converging all enemy vehicles into a small target area, making close calls easier to perform, like a matador.\n\n Perform two close calls as a matador to pass this lesson.\n\n Tip: Passing this lesson requires making a Close Call while performing a long Standoff.";
            deZ[5] = "Use what you've learned to perform five <color=#16f2ab>Close Calls</color> in a row.";
            deZ[6] = "To open the <color=#16f2ab>Power-up</color> menu tap the button on the right hand side\n\n Power-ups need to be unlocked in the store. Each power-up has an effect power, a duration, and a recharge time, which are upgradable with earned coins. \n\n To pass this lesson, use the <color=#16f2ab>Decoy</color> power-up to trick enemy vehicles.";
            deZ[7] = "<color=#16f2ab>Undercalls</color> are performed when you pass under an enemy vehicle flipping in the air. \n\nCrash an enemy vehicle and drive underneath it to trigger an <color=#16f2ab>Undercall</color>. \n\nPerform an undercall to pass this lesson.";
            deZ[8] = "<color=#16f2ab>Zombies</color> spawn randomly when enemy vehicles are destroyed. \n\n<color=#16f2ab>Zombies</color> grant a lot of points, raise the multiplier/combo counter by 0.5, and are a collectible recorded on leaderboards. \n\nCollect two <color=#16f2ab>Zombies</color> to pass this lesson.";
            deZ[9] = "Collecting a <color=#16f2ab>Zombie</color> causes <color=#16f2ab>Disorientation</color>. To remove this effect, use a power-up before or after it starts. \n\nUse the <color=#16f2ab>Turret</color> power-up to destroy enemy vehicles and collect <color=#16f2ab>Zombies</color> without any negative effects. \n\nDo this three times to pass this lesson.";
            deZ[10] = "Points awarded are converted to <color=#16f2ab>coins</color>, which unlock power-ups. \n\n Perform <color=#16f2ab>combos</color> that raise your multiplier (upper right corner) to earn a lot of points. \n\nUse the <color=#16f2ab>Virus Emitter</color> power-up to spawn more Zombies. \n\nTo pass this lesson, reach a 5.0 multiplier.";
            deZ[11] = "To escape, first you'll need to unlock stages by breaking their fence. You can break fences at night after buying the power-up in the shop.\n\nTo pass this lesson, survive until night time then break the blue fence. When your fuel level is low, use the <color=#16f2ab>Recylce</color> power-up to convert Zombies into fuel.";

            // On tvOS only the English descriptions are replaced, to describe trackpad and remote
            // input. Titles and the other languages stay the same.
            if (Application.platform == RuntimePlatform.tvOS)
            {
                deZ[0] = "Turn the car by swiping \n<color=#16f2ab>LEFT and RIGHT</color> \n\n Drive around the first stage to pass this lesson.";
                deZ[1] = "Narrowly avoid crashing into an enemy vehicle to earn a <color=#16f2ab>Close Call</color>.\n\n Perform three Close Calls to pass this lesson.";
                deZ[2] = "<color=#16f2ab>Tap</color> the trackpad to perform a standoff.\n\n Starting a standoff <color=#16f2ab>while turning</color> grants extra control over the vehicle.\n\n Perform five short standoff turns to pass this lesson.";
                deZ[3] = "Remaining in standoff mode will slow your vehicle down allowing a better view of your surroundings. \n\n Perform three separate full turns in long standoff mode to pass this lesson.";
                deZ[4] = "Another advantage of long standoff mode is converging all enemy vehicles into a small target area, making close calls easier to perform, like a matador.\n\n Perform two close calls as a matador to pass this lesson.\n\n (Make a Close Call while performing a long Standoff).";
                deZ[5] = "Use what you've learned to perform five <color=#16f2ab>Close Calls</color> in a row.";
                deZ[6] = "To open the <color=#16f2ab>Power-up</color> menu, click the <color=#16f2ab>Play/Pause</color> button\n\n Power-ups need to be unlocked in the store. Each power-up has an effect power, a duration, and a recharge time, which are upgradable with earned coins. \n\n To pass this lesson, use the <color=#16f2ab>Decoy</color> power-up to trick enemy vehicles.";
                deZ[7] = "<color=#16f2ab>Undercalls</color> are performed when you pass under an enemy vehicle flipping in the air. \n\nCrash an enemy vehicle and drive underneath it to trigger an <color=#16f2ab>Undercall</color>. \n\nPerform an undercall to pass this lesson.";
                deZ[8] = "<color=#16f2ab>Zombies</color> spawn randomly when enemy vehicles are destroyed. \n\n<color=#16f2ab>Zombies</color> grant a lot of points, raise the multiplier/combo counter by 0.5, and are a collectible recorded on leaderboards. \n\nCollect two <color=#16f2ab>Zombies</color> to pass this lesson.";
                deZ[9] = "Collecting a <color=#16f2ab>Zombie</color> causes <color=#16f2ab>Disorientation</color>. To remove this effect, use a power-up before or after it starts. \n\nUse the <color=#16f2ab>Turret</color> power-up to destroy enemy vehicles and collect <color=#16f2ab>Zombies</color> without any negative effects. \n\nDo this three times to pass this lesson.";
                deZ[10] = "Points awarded are converted to <color=#16f2ab>coins</color>, which unlock power-ups. \n\n Perform <color=#16f2ab>combos</color> that raise your multiplier (upper right corner) to earn a lot of points. \n\nUse the <color=#16f2ab>Virus Emitter</color> power-up to spawn more Zombies. \n\nTo pass this lesson, reach a 5.0 multiplier.";
                deZ[11] = "To escape, first you'll need to unlock stages by breaking their fence. You can break fences at night after buying the power-up in the shop.\n\nTo pass this lesson, survive until night time then break the blue fence. When your fuel level is low, use the <color=#16f2ab>Recylce</color> power-up to convert Zombies into fuel.";

            }




            // The Turkish descriptions have no platform variants.
            deZtr[0] = "BU DERSİ GEÇMEK EKRANDA \n<COLOR=#16F2AB>SAĞ YA DA SOLA</COLOR> \n BASIP SAĞA YA DA SOLA \n DÖNEREK BİR KAÇ TUR AT.";
            deZtr[1] = "POLİS ARABALARINA ÇARPMADAN \n O KADAR YAKLAŞ Kİ, \n TAMPONLARININ TOZLARINI AL. \n BU DERSİ GEÇMEK İÇİN \n ÜÇ KEZ <color=#16f2ab>TAMPON TOZU</color> ALMALISIN";
            deZtr[2] = "DÜELLO MODUNA GİRMEK İÇİN \n EKRANIN <color=#16f2ab>SAĞINA VE SOLUNA</color>\n BİRLİKTE BAS. \n\nDÖNERKEN DÜELLO MODUNA GİRMEN SANA DAHA İYİ BİR KONTROL İMKANI SAĞLAR. \n\nBU DERSİ GEÇMEK İÇİN 5 KISA DÜELLO YAP!";
            deZtr[3] = "DÜELLO MODUNA DEVAM ETMEN \nZAMANI YAVAŞLATIR VE ÇEVREYİ DAHA İYİ GÖREBİLMENİ SAĞLAR. \n\nBU DERSİ GEÇMEK İÇİN \n<color=#16f2ab>UZUN DÜELLO</color> MODUNDA \n3 FARKLI TAM DÖNÜŞ YAP.";
            deZtr[4] = "DÜELLO MODUNUN DİĞER ÖNEMLİ ÖZELLİĞİ İSE\n TÜM POLİS ARAÇLARINI <color=#16f2ab>MATADOR GİBİ</color> TEK BİR NOKTAYA ÇEKMESİDİR. \nBU ŞEKİLDE DAHA KOLAY TAMPON TOZU ALIRSIN. \n\nBU DERSİ GEÇMEK İÇİN 2 KEZ MATADOR GİBİ TAMPON TOZU AL.";
            deZtr[5] = "DİĞER DERSLERDE ÖĞRENDİKLERİNİ PEKİŞTİRMEK İÇİN \n5 KEZ ART ARDA \n<color=#16f2ab>TAMPON TOZU AL.</color>";
            deZtr[6] = "<color=#16f2ab>DESTEK KUVVETLERİNİ</color> AÇMAK İÇİN \nEKRANIN SAĞINDAKİ <color=#16f2ab>+ TUŞLARINA</color> BAS.\nKAZANDIĞIN ALTINLARLA DESTEK KUVVETLERİNİN KİLİDİNİ DÜKKANDAN AÇABİLİRSİN. HER DESTEK KUVVETİNİN FARKLI GÜCÜ, ZAMANI VE YENİDEN KULLANMA ZAMANI VAR. EĞER DESTEK KUVVETLERİNİ YÜKSELTİRSEN DAHA ETKİLİ HALE GELECEKTİR. \n\nDERSİ GEÇMEK İÇİN <color=#16f2ab>BUBİ TUZAĞINI</color> KULLANIP POLİS ARAÇLARINI ŞAŞKINA ÇEVİR.";
            deZtr[7] = "KAZA YAPIP HAVAYA UÇAN BİR POLİS ARACININ \nALTINDAN GEÇERSEN <color=#16f2ab>ALTTAN ALMA</color> GERÇEKLEŞİR. \n\nBU DERSİ GEÇMEK İÇİN BİR POLİS ARACININ ÇARPMASINI SAĞLA VE <color=#16f2ab>ALTINDAN GEÇ</color>";
            deZtr[8] = "POLİS ARAÇLARI KAZA YAPINCA İÇLERİNDEN \n<color=#16f2ab>ZOMBİLER ÇIKAR.</color> \nÇIKAN BU <color=#16f2ab>ZOMBİLERİ EZDİĞİNDE</color> ÇOK FAZLA PUAN KAZANIRSIN \nVE KOMBO ÇARPANINI 0,5 ARTIRIRSIN. \nEZDİĞİN ZOMBİ SAYISINA GÖRE EN İYİLER LİSTESİNE ADINIZI YAZDIRABİLİRSİN. \n\nBU DERSİ GEÇMEK İÇİN <color=#16f2ab>2 ZOMBİ EZ.</color>";
            deZtr[9] = "BİR ZOMBİ EZDİĞİNDE \n<color=#16f2ab>ARACIN DENGESİ ŞAŞAR,</color> RENKLER BİRBİRİNE KAYAR. \nBUNU ORTADAN KALDIRMAK İÇİN ZOMBİLERİ EZMEDEN ÖNCE \nHERHANGİ BİR DESTEK KUVVETİ KULLAN. \n\nBU DERSİ GEÇMEK İÇİN <color=#16f2ab>TARET </color>DESTEK KUVVETİNİ KULLANARAK POLİS ARAÇLARINI PATLAT VE EN AZ <color=#16f2ab>3 ZOMBİ EZ.</color>";
            deZtr[10] = "KAZANDIĞIN PUANLAR \n<color=#16f2ab>ALTINLARA ÇEVRİLİR</color> VE BU ALTINLARLA DESTEK KUVVETLERİ SATIN ALABİLİRSİN. \n<color=#16f2ab>KOMBO ÇARPANINI (SAĞ ÜST KÖŞEDE)</color> ARTIRARAK ÇOK DAHA YÜKSEK PUAN KAZANABİLİRSİN. \n\nBU DERSİ GEÇMEK İÇİN <color=#16f2ab>VİRÜS FIŞKIRTICIYI </color>KULLANARAK ÇOK DAHA FAZLA ZOMBİ ÇIKMASINI SAĞLA VE ONLARI EZ. EN AZ 5 KOMBO ÇARPANINA ULAŞ.";
            deZtr[11] = "FİRAR ETMEK İÇİN ÖNCELİKLE MAVİ VE YEŞİL RENKTEKİ <color=#16f2ab>BARİKATLARI KIRARAK </color>YENİ BÖLÜMLERİ AÇMAN LAZIM. DÜKKANDAKİ <color=#16f2ab>BARİKAT KIRICIYI </color>ALIP, GECE OLDUĞUNDA BARİKATLARI KIRABİLİRSİN. \nBU DERSİ GEÇMEK İÇİN GECE OLANA KADAR HAYATTA KAL VE MAVİ BARİKATI KIRARAK YENİ BÖLÜMÜ AÇ. EĞER BENZİN YETMEZSE <color=#16f2ab>GERİ DÖNÜŞÜM </color>DESTEK KUVVETİNİ KULLAN VE ZOMBİLERİ EZEREK BENZİNE ÇEVİR.";


            deZar[0] = ".ﺔﺼﺤﻟﺍ ﻡﺎﻤﺗﻹ ﻰﻟﻭﻷﺍ ﺔﻠﺣﺮﻤﻟﺍ ﻲﻓ ﺓﺭﺎﻴﺴﻟﺍ ﺪﻗ .ﺭﺎﺴﻳ ﻭﺃ ﻦﻴﻤﻳ ﺎﻣﺇ ﻂﻐﻀﻟﺎﺑ ﺓﺭﺎﻴﺴﻟﺍ ﺓﺩﺎﻴﻗ ﻢﺘﺗ";
            deZar[1] = ".ﺔﺼﺤﻟﺍ ﻡﺎﻤﺗﻹ ﺔﻜﻴﺷﻭ ﺕﺎﻣﺪﺻ ﺙﻼﺛ ﺬﻔﻧ .ﻯﺮﺧﺃ ﺕﺎﺒﻛﺮﻤﺑ ﻡﺩﺎﺼﺘﻟﺍ ﻦﻣ ﻖﻴﺿ ﺏﻭﺮﻫ ﻞﻤﻌﺑ ﻢﻗ ﺔﻜﻴﺷﻭ ﺔﻣﺪﺻ ﺬﻴﻔﻨﺘﻟ";
            deZar[2] = ".ﺔﺼﺤﻟﺍ ﻡﺎﻤﺗﻹ ﺓﺮﻴﺼﻗ ﺕﺎﻬﺟﺍﻮﻣ ﺙﻼﺛ ﺬﻔﻧ .ﻚﺘﺒﻛﺮﻤﺑ ﺮﺒﻛﺃ ﻢﻜﺤﺗ ﻚﻴﻄﻌﻳ ﻥﺍﺭﻭﺪﻟﺍ ﺀﺎﻨﺛﺃ ﺍﺬﻫ ﻞﻤﻋ .ﺔﻬﺟﺍﻮﻣ ﺬﻴﻔﻨﺘﻟ ﺖﻗﻮﻟﺍ ﺲﻔﻧ ﻲﻓ ﺭﺎﺴﻳﻭ ﻦﻴﻤﻳ ﻂﻐﺿﺇ";
            deZar[3] = ".ﺔﻠﺣﺮﻤﻟﺍ ﻡﺎﻤﺗﻹ ﺔﻠﻳﻮﻃ ﺕﺎﻬﺟﺍﻮﻣ ﺙﻼﺛ ﺬﻓﻧ .ﺔﻄﻴﺤﻤﻟﺍ ﺔﻠﺣﺮﻤﻠﻟ ﻞﻀﻓﺃ ﺔﻳﺅﺭ ﻚﻴﻄﻌﻳ ﺔﻬﺟﺍﻮﻤﻟﺍ ﺔﻟﺎﺣ ﻲﻓ ﺀﺎﻘﺒﻟﺍ";
            deZar[4] = ".ﺔﺼﺤﻟﺍ ﻡﺎﻤﺗﻹ ﺭﻭﺩﺎﺗﺎﻤﻟﺍ ﺔﻴﻌﺿﻭ ﺀﺎﻨﺛﺃ ﻥﺎﺘﻜﻴﺷﻭ ﻥﺎﺘﻣﺪﺻ ﺬﻔﻧ .ﺭﻭﺪﺗﺎﻤﻟﺎﻛ ،ﺓﺮﻴﻐﺻ ﺔﻘﻄﻨﻣ ﻲﻓ ﻊﻤﺠﺘﺗ ﻭﺪﻌﻟﺍ ﺕﺎﺒﻛﺮﻣ ﻥﺃ ﺔﻬﺟﺍﻮﻤﻠﻟ ﻯﺮﺧﺃ ﺔﻴﺻﺎﺧ";
            deZar[5] = ".ﺔﻜﻴﺷﻭ ﺕﺎﻣﺪﺻ ﺲﻤﺧ ﺬﻴﻔﻨﺘﻟ ﻪﺘﻤﻠﻌﺗ ﺎﻣ ﻡﺪﺨﺘﺳﺍ";
            deZar[6] = ".ﺔﺼﺤﻟﺍ ﻡﺎﻤﺗﻹ ﻪﻳﻮﻤﺘﻟﺍ ﺕﺍﻮﻗ ﻡﺪﺨﺘﺳﺇ .ﻰﻨﻤﻴﻟﺍ ﺔﻬﺠﻟﺍ ﻲﻓ ﺔﺴﺒﻜﻟﺍ ﻰﻠﻋ ﻂﻐﺿﺇ ﺔﻗﺭﺎﺨﻟﺍ ﺕﺍﻮﻘﻟﺍ ﻡﺍﺪﺨﺘﺳﻻ";
            deZar[7] = ".ﺔﻠﺣﺮﻤﻟﺍ ﻡﺎﻤﺗﻹ ﺔﻴﻠﻔﺳ ﺔﻬﺟﺍﻮﻣ ﺬﻔﻧ .ﺔﺒﻠﻘﺸﺘﻣ ﺔﺒﻛﺮﻣ ﻞﻔﺳﺃ ﺮﻤﺗ ﺎﻣﺪﻨﻋ ﺔﻴﻠﻔﺴﻟﺍ ﺔﻬﺟﺍﻮﻤﻟﺍ";
            deZar[8] = ".ﺔﺼﺤﻟﺍ ﻡﺎﻤﺗﻹ ﻲﺒﻣﻭﺰﻟﺍ ﻦﻣ ﻥﺎﻨﺛﺈﺑ ﻡﺪﻄﺻﺇ .ﺓﺮﻣﺪﺘﻤﻟﺍ ﺕﺎﺒﻛﺮﻤﻟﺍ ﻦﻣ ﻥﻭﺮﻬﻈﻳ ﻲﺒﻣﻭﺰﻟﺍ .ﺓﺮﻴﺜﻛ ﻁﺎﻘﻧ ﻥﻮﻄﻌﻳ ﻲﺒﻣﻭﺰﻟﺍ";
            deZar[9] = ".ﺔﻠﺣﺮﻤﻟﺍ ﻡﺎﻤﺗﻹ ﻲﺒﻣﻭﺯ ﺲﻤﺧ ﺬﺧﻷ ﺔﻗﺭﺎﺧ ﺓﻮﻗ ﻡﺪﺨﺘﺳﺇ .ﺔﻗﺭﺎﺧ ﺓﻮﻗ ﻡﺍﺪﺨﺘﺳﺇ ﻖﻳﺮﻃ ﻦﻋ ﻪﺋﺎﻐﻟﺍ ﻦﻜﻤﻳ ﺮﺛﻷﺍ ﺍﺬﻫ .ﻥﺍﺭﻭﺩ ﺮﻴﺛﺄﺗ ﻲﻄﻌﻳ ﻲﺑﻮﻣﺰﻟﺎﺑ ﻡﺍﺪﻄﺻﻹﺍ";
            deZar[10] = ".ﺔﺼﺤﻟﺍ ﻡﺎﻤﺗﻹ ﺔﺴﻤﺧ ﻁﺎﻘﻧ ﻒﻋﺎﻀﻣ ﻰﻠﻋ ﻞﺼﺣﻭ ﻲﺒﻣﻭﺰﻟﺍ ﻦﻣ ﺪﻳﺰﺗ ﻲﺘﻟﺍ ﺔﻗﺭﺎﺨﻟﺍ ﺓﻮﻘﻟﺍ ﻡﺪﺨﺘﺳﺇ .ﻁﺎﻘﻨﻟﺍ ﻒﻋﺎﻀﻣ ﻦﻣ ﺪﻳﺰﻳ ﻲﺒﻣﻭﺯ ﻊﻴﻤﺠﺗﻭ ﺕﺎﻛﺮﺣ ﻞﻤﻋ";
            deZar[11] = ".ﺩﻮﻗﻭ ﻰﻟﺇ ﻲﺒﻣﻭﺰﻟﺍ ﻞﻳﻮﺤﺘﻟ ﺔﻗﺭﺎﺨﻟﺍ ﺓﻮﻘﻟﺍ ﻡﺪﺨﺘﺳﺇ .ﻞﻴﻠﻟﺍ ﻲﻓ ﻕﺭﺯﻷﺍ ﺭﻮﺴﻟﺍ ﺮﺒﻋﺍ ﺔﺼﺤﻟﺍ ﻡﺎﻤﺗﻹ .ﺮﺠﺘﻤﻟﺍ ﻲﻓ ﺓﻮﻘﻟﺍ ﺀﺍﺮﺷ ﺪﻌﺑ ﻞﻴﻠﻟﺍ ﻲﻓ ﺭﻮﺴﻟﺍ ﺮﻴﻣﺪﺗ ًﻻﻭﺃ ﻚﻴﻠﻋ ،ﺏﻭﺮﻬﻠﻟ";


            deZar[0] = ".ﺔﺌﻤﻠﻟ ﺮﺷﺆﻤﻟﺍ ﺩﻮﻌﺻ ﻦﻴﺤﻟ ﺔﻳﺮﺤﺑ ﻝﻮﺠﺗ ﺱﺭﺩﻟﺍ ﻡﺎﻤﺗﻹ ،ﺭﺎﺴﻴﻟﺍ ﻭﺃ ﻦﻴﻤﻴﻟﺍ ﻰﻠﻋ ﻂﻐﻀﻟﺎﺑ ﺓﺭﺎﻴﺴﻟﺍ ﺓﺩﺎﻴﻗ ﻢﺘﺗ";
            deZar[1] = "(ﺎﻬﺑ ﻡﺍﺪﻄﺻﻹﺍ ﻥﻭﺩ ﻦﻜﻟ ﺔﻃﺮﺸﻟﺍ ﺕﺍﺭﺎﻴﺴﺑ ﻂﻴﺤﻤﻟﺍ ﺮﻤﺣﻷﺍ ﻂﺨﻟﺍ ﻰﻠﻋ ﺭﻭﺮﻤﻟﺍ) ﺓﺮﻴﺧﻷﺍ ﺔﻈﺤﻠﻟﺍ ﻲﻓ ﺔﻃﺮﺸﻟﺍ ﺕﺎﺒﻛﺮﻤﺑ ﻡﺍﺪﻄﺻﻻﺍ ﻱﺩﺎﻔﺗ ﻚﻴﻠﻋ ﺔﻜﻴﺷﻭ ﺔﻣﺪﺻ ﺬﻴﻔﺘﻟ ،ﺱﺭﺪﻟﺍ ﻡﺎﻤﺗﻹ ﺔﻜﻴﺷﻭ ﺕﺎﻣﺪﺻ ﺙﻼﺛ ﺬﻔﻧ";
            deZar[2] = ".ﺱﺭﺪﻟﺍ ﻡﺎﻤﺗﻹ (ﻥﺍﺭﻭﺪﻟﺍ ﻝﻼﺧ) ﺓﺮﻴﺼﻗ ﺕﺎﻬﺟﺍﻮﻣ ﺙﻼﺛ ﺬﻔﻧ !ﺓﺭﻭﺎﻨﻤﻟﺍ ﻰﻠﻋ ﺔﻌﺋﺍﺭ ﺓﺭﺪﻗ ﻚﻴﻄﻌﺗ (ﺔﻬﺟﺍﻮﻤﻟﺍ ﻱﺃ) ﺔﻛﺮﺤﻟﺍ ﻩﺬﻫ !ﺖﻗﻮﻟﺍ ﺲﻔﻨﺑ ﺭﺎﺴﻴﻟﺍ ﻭ ﻦﻴﻤﻴﻟﺍ ﻰﻠﻋ ﻂﻐﻀﻟﺎﺑ ﻢﻗ ﻥﺍﺭﻭﺪﻟﺍ ﺀﺎﻨﺛﺍ";
            deZar[3] = ".ﺱﺭﺪﻟﺍ ﻡﺎﻤﺗﻹ ﺔﻠﻳﻮﻃ ﺕﺎﻬﺟﺍﻮﻣ ﺙﻼﺛ ﺬﻓﻧ ،ﻚﻴﻟﺇ ﺕﺍﺭﺎﻴﺴﻟﺍ ﺏﺬﺠﻳ ﻭ ﻚﺑ ﺔﻄﻴﺤﻤﻟﺍ ﺔﻘﻄﻧﻤﻠﻟ ﻞﻀﻓﺃ ﺔﻳﺅﺭ ﻚﻴﻄﻌﻳ ﺔﻬﺟﺍﻮﻤﻟﺍ ﺔﻟﺎﺣ ﻲﻓ ﺀﺎﻘﺒﻟﺍ";
            deZar[4] = "(ﻮﻳﺪﻴﻔﻟﺍ ﺮﻈﻧﺍ) ﺱﺭﺪﻟﺍ ﻡﺎﻤﺗﻹ ﺭﻭﺩﺎﺗﺎﻤﻟﺍ ﺔﻴﻌﺿﻭ ﺀﺎﻨﺛﺃ ﻥﺎﺘﻜﻴﺷﻭ ﻥﺎﺘﻣﺪﺻ ﺬﻔﻧ .(ﻥﺍﺮﻴﺜﻟﺍ ﻉﺭﺎﺼﻣ ﻱﺃ) ﺭﻭﺪﺗﺎﻤﻟﺎﻛ ،ﺓﺮﻴﻐﺻ ﺔﻘﻄﻨﻣ ﻲﻓ ﻭﺪﻌﻟﺍ ﺕﺎﺒﻛﺮﻣ ﻊﻤﺠﺘﺗ ﺔﻬﺟﺍﻮﻤﻟﺍ ﺔﻛﺮﺣ ﺬﻴﻔﻨﺗ ﺪﻨﻋ";
            deZar[5] = ".ﺔﻜﻴﺷﻭ ﺕﺎﻣﺪﺻ ﺲﻤﺧ ﺬﻴﻔﻨﺘﻟ ﻥﻵﺍ ﻰﺘﺣ ﻪﺘﻤﻠﻌﺗ ﺎﻣ ﻡﺪﺨﺘﺳﺍ";
            deZar[6] = ".ﺱﺭﺪﻟﺍ ﻡﺎﻤﺗﻹ ﻪﻳﻮﻤﺘﻟﺍ ﺓﺭﺩﻗ ﻡﺪﺨﺘﺳﺍ ،ﻰﻨﻤﻴﻟﺍ ﺔﻬﺠﻟﺍ ﻲﻓ ﺪﺋﺍﺰﻟﺍ ﺔﻣﻼﻋ ﻪﺒﺸﺗ ﻲﺘﻟﺍ ﺔﺴﺒﻜﻟﺍ ﻰﻠﻋ ﻂﻐﺿﺇ ﺔﻗﺭﺎﺨﻟﺍ ﺕﺍﻮﻘﻟﺍ ﻡﺍﺪﺨﺘﺳﻻ";
            deZar[7] = ".ﺱﺭﺪﻟﺍ ﻡﺎﻤﺗﻹ ﺔﻴﻠﻔﺳ ﺔﻬﺟﺍﻮﻣ ﺬﻔﻧ !ﺀﺍﻮﻬﻟﺍ ﻲﻓ ﺔﺒﻠﻘﻨﻣ ﺔﺒﻛﺮﻣ ﻞﻔﺳﺃ ﺮﻤﺗ ﺎﻣﺪﻨﻋ ﻲﻫ ﺔﻴﻠﻔﺴﻟﺍ ﺔﻬﺟﺍﻮﻤﻟﺍ";
            deZar[8] = ".ﺱﺭﺩﻟﺍ ﻡﺎﻤﺗﻹ ﺰﻴﺒﻣﻭﺯﻟﺍ ﻦﻣ ﻦﻴﻨﺛﺇ ﺲﻫﺩﺇ !ﺕﺎﺒﻛﺮﻤﻟﺍ ﻡﺩﺎﺼﺗ ﺪﻨﻋ ﺰﻴﺒﻣﻭﺰﻟﺍ ﺮﻬﻈﻳ ،ﺓﺮﻴﺜﻛ ﻁﺎﻘﻧ ﻰﻠﻋ ﻝﻮﺼﺤﻟﺍ ﻰﻠﻋ ﻙﺪﻋﺎﺴﻳ ﺰﻴﺒﻣﻭﺰﻟﺍ ﺲﻫﺩ";
            deZar[9] = ".ﺱﺭﺩﻟﺍ ﻡﺎﻤﺗﻹ ﺰﻴﺒﻣﻭﺯ ﺔﺴﻤﺧ ﺬﺧﻷ ﺔﻗﺭﺎﺧ ﺓﺭﺩﻗ ﻡﺪﺨﺘﺳﺇ !ﺔﻗﺭﺎﺨﻟﺍ ﺕﺍﺭﺪﻘﻟﺍ ﻦﻣ ﻱﺃ ﻡﺍﺪﺨﺘﺳﺇ ﻖﻳﺮﻃ ﻦﻋ ﻪﺋﺎﻐﻟﺇ ﻦﻜﻤﻳ ﺮﺛﻷﺍ ﺍﺬﻫ ،(ﺔﺧﻭﺩ) ﻥﺍﺭﻭﺩ ﺮﻴﺛﺄﺗ ﻲﻄﻌﻳ ﻲﺒﻣﻭﺰﻟﺎﺑ ﻡﺍﺪﻄﺻﻹﺍ";
            deZar[10] = ".ﺱﺭﺩﻟﺍ ﻡﺎﻤﺗﻹ ٥ ﺔﺟﺭﺩ ﻁﺎﻘﻧ ﻒﻋﺎﻀﻣ ﻰﻠﻋ ﻝﻮﺼﺤﻠﻟ (ﺱﻭﺮﻴﻔﻟﺍ) ﺰﻴﺒﻣﻭﺰﻟﺍ ﺔﻔﻋﺎﻀﻣ ﺓﺭﺪﻗ ﻡﺪﺨﺘﺳﺇ !ﻁﺎﻘﻨﻟﺍ ﻒﻋﺎﻀﻣ ﻦﻣ ﺪﻳﺰﻳ ﺰﻴﺒﻣﻭﺰﻟﺍ ﻊﻴﻤﺠﺗ ﻭ ﺔﻔﻠﺘﺨﻤﻟﺍ ﺕﺎﻛﺮﺤﻟﺍ ﺬﻴﻔﻨﺗ";
            deZar[11] = ".ﺩﻮﻗﻮﻟﺍ ﺫﺎﻔﻧ ﻱﺩﺎﻔﺘﻟ ﺩﻮﻗﻭ ﻰﻟﺇ ﻲﺒﻣﻭﺰﻟﺍ ﻞﻳﻮﺤﺘ ﺓﺭﺪﻗ ﻡﺪﺨﺘﺳﺇ :ﺔﻈﺣﻼﻣ .ﻞﻴﻠﻟﺍ ﻲﻓ ﻕﺭﺯﻷﺍ ﺭﻮﺴﻟﺍ ﻢﻄﺣ ﺔﺼﺤﻟﺍ ﻡﺎﻤﺗﻹ !ﺮﺠﺘﻤﻟﺍ ﻦﻣ ﺔﻴﻧﺎﻜﻣﻻﺍ ﻩﺬﻫ ﺀﺍﺮﺷ ﺪﻌﺑ ﻚﻟﺫ ﻭ ﻞﻴﻠﻟﺍ ﻲﻓ ﻕﺭﺯﻷﺍ ﺭﻮﺴﻟﺍ ﺮﻴﻣﺪﺗ ﻚﻴﻠﻋ ،ﺏﻭﺮﻬﻟﺍ ﻦﻣ ﻦﻜﻤﺘﺘﻟ";

            // Uses mmm from Awake. The standalone override replaces only English descriptions with
            // keyboard and gamepad wording, and it runs after the tvOS block.
            if(mmm.standalone)
            {
                deZ[0] = "Turn the car using the \n<color=#16f2ab>Analog Stick</color>\n Alternatively you can use \n<color=#16f2ab>A, D</color> keys, or \n <color=#16f2ab>LB, RB</color> buttons. \n\n Drive around the first stage to pass this lesson.";
                deZ[1] = "Narrowly avoid crashing into an enemy vehicle to earn a <color=#16f2ab>Close Call</color>.\n\n Perform three Close Calls to pass this lesson.";
                deZ[2] = "Press the <color=#16f2ab>A</color> button to perform a standoff.\nAlternatively, you can press the <color=#16f2ab>A+D</color> keys or <color=#16f2ab>LB+RB</color>.\n\n Starting a standoff while turning grants extra control over the vehicle.\n\n Perform five short standoff turns to pass this lesson.";
                deZ[3] = "Remaining in standoff mode will slow your vehicle down allowing a better view of your surroundings. \n\n Perform three separate full turns in long standoff mode to pass this lesson.";
                deZ[4] = "Another advantage of long standoff mode is converging all enemy vehicles into a small target area, making close calls easier to perform, like a matador.\n\n Perform two close calls as a matador to pass this lesson.";
                deZ[5] = "Use what you've learned to perform five <color=#16f2ab>Close Calls</color> in a row.";
                deZ[6] = "To open the <color=#16f2ab>Power-up</color> menu press the <color=#16f2ab>Y</color> button, or <color=#16f2ab>W</color> key.\n\n Power-ups need to be unlocked in the store. Each power-up has an effect power, a duration, and a recharge time, which are upgradable with earned coins. \n\n To pass this lesson, use the <color=#16f2ab>Decoy</color> power-up to trick enemy vehicles.";
                deZ[7] = "<color=#16f2ab>Undercalls</color> are performed when you pass under an enemy vehicle flipping in the air. \n\nCrash an enemy vehicle and drive underneath it to trigger an <color=#16f2ab>Undercall</color>. \n\nPerform an undercall to pass this lesson.";
                deZ[8] = "<color=#16f2ab>Zombies</color> spawn randomly when enemy vehicles are destroyed. \n\n<color=#16f2ab>Zombies</color> grant a lot of points, raise the multiplier/combo counter by 0.5, and are a collectible recorded on leaderboards. \n\nCollect two <color=#16f2ab>Zombies</color> to pass this lesson.";
                deZ[9] = "Collecting a <color=#16f2ab>Zombie</color> causes <color=#16f2ab>Disorientation</color>. To remove this effect, use a power-up before or after it starts. \n\nUse the <color=#16f2ab>Turret</color> power-up to destroy enemy vehicles and collect <color=#16f2ab>Zombies</color> without any negative effects. \n\nDo this three times to pass this lesson.";
                deZ[10] = "Points awarded are converted to <color=#16f2ab>coins</color>, which unlock power-ups. \n\n Perform <color=#16f2ab>combos</color> that raise your multiplier to earn a lot of points. \n\nUse the <color=#16f2ab>Virus Emitter</color> power-up to spawn more Zombies, then collect them to earn points. \n\nTo pass this lesson, reach a 5.0 multiplier.";
                deZ[11] = "To escape, first you'll need to unlock stages by breaking their fence. You can break fences at night after buying the power-up in the shop.\n\nTo pass this lesson, survive until night time then break the blue fence. When your fuel level is low, use the <color=#16f2ab>Recylce</color> power-up to convert Zombies into fuel.";
            }

        }

        /// <summary>
        /// Returns from a lesson to the menu. It ends manager effects, refreshes checkmarks, zeroes
        /// counters, stops the lesson, then restores menu UI, car, camera, time, sound, score,
        /// pools and power buttons. Finally it schedules placeCar and pPlay 0.1 s later. fin2 calls
        /// it after saving progress; it can also be called directly to leave without recording
        /// completion.
        /// </summary>
        public void end()
        {

            myMan.nodrunk();

            myMan.canceller();
            checkmarks();
            resetter();
            // stopper must run here so the repeated spawn started by handlest is cancelled.
            stopper();

            myMan.mmm.Canv1.SetActive(true);
            // An x scale of 0 collapses the first child of Canv2, and turning off the raycaster
            // stops that canvas from taking clicks.
            myMan.mmm.Canv2.transform.GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(0f,1f,1f);

            myMan.mmm.Canv2.GetComponent<GraphicRaycaster>().enabled = false;

            // The car is made kinematic before being moved, so physics does not act on it during
            // the teleport below.
            FindObjectOfType<CarController>().GetComponent<Rigidbody>().isKinematic = true;
            myMan.mmm.setupmycar();
            myMan.currPow = 0;

            Transform nacar = GameObject.FindGameObjectWithTag("Player").transform;


            // This is the fixed start point. placeCar() repeats the same coordinates, so the two must be
            // changed together.
            nacar.position = new Vector3(-97.6f, 0f, -121.4f);
            nacar.rotation = Quaternion.identity;

            nacar.GetComponent<CarController>().isDrift = false;
            myMan.gameOver = false;
            myMan.didStart = false;
            RM.SetActive(true);

            // In VR the camera's field of view is left untouched. FV repeats the same setting 1 s
            // later.
            if (!isVR)
            {
                Camera.main.fieldOfView = 20f;
            }

            Invoke("FV", 1f);

            SoundManager.Play(myMan.mmm.s1);
            GameObject.Find("Imagefdo").GetComponent<Animator>().Play("fadeoutslow", -1, 0);
            // A timeScale of 1 gives fixedDeltaTime 1 / 50 = 0.02 s, which is 50 physics steps per
            // second again.
            Time.timeScale = 1;
            Time.fixedDeltaTime = Time.timeScale / 50f;
            FindObjectOfType<FollowTarget>().offset = FindObjectOfType<FollowTarget>().offset2;

            // The outer test uses Unity's object-to-bool check, so a missing or destroyed loop
            // source is skipped before isPlaying is read.
            if (nacar.GetComponent<CarController>().loop)
            {
                if (nacar.GetComponent<CarController>().loop.isPlaying)
                {
                    nacar.GetComponent<CarController>().loop.Stop();
                }
            }

            SoundManager.SetPitchMusic(1f);
            Camera.main.GetComponent<CameraFilterPack_Drawing_Manga_Flash>().enabled = false;
            FindObjectOfType<FollowTarget>().doere();

            nacar.GetComponent<AudioSource>().enabled = true;
            // SendMessage calls every "Reset" method on the car's components. With the default
            // options Unity logs an error if none exists.
            nacar.SendMessage("Reset");

            // Every object tagged "_wo" is destroyed before new copies of _wof and _wor are
            // instantiated further down.
            foreach (GameObject item in GameObject.FindGameObjectsWithTag("_wo"))
            {
                Destroy(item.gameObject);
            }

            // Score state returns to a base multiplier of 1 with zero points.
            pointsc myp = FindObjectOfType<pointsc>();
            myp.mult_base = 1;
            myp.mul = 0;
            myp.mypoints = 0;

            Instantiate(myMan.mmm._wof);
            Instantiate(myMan.mmm._wor);
            myMan.mmm.coll2.doOnce = true;

            nacar.GetComponent<player_collision2>().did1 = false;
            nacar.GetComponent<player_collision2>().did2 = false;

            // Every spawned object in the five named pools is despawned, clearing cars, zombies
            // and effects left by the lesson.
            PoolManager.Pools["Cars"].DespawnAll();
            PoolManager.Pools["Sand"].DespawnAll();
            PoolManager.Pools["Zombies"].DespawnAll();
            PoolManager.Pools["Particles"].DespawnAll();
            PoolManager.Pools["Other"].DespawnAll();

            nacar.FindChild("burning").gameObject.SetActive(false);

            Camera.main.GetComponent<Blur>().enabled = false;
            nacar.GetComponent<CarController>().didHit = false;
            nacar.GetComponent<Rigidbody>().mass = 1;

                // Rock and decoy states are cleared, and any object tagged "Decoy" is destroyed.
                myMan.isRock = false;
                Destroy(GameObject.FindGameObjectWithTag("Decoy"));

                myMan.isDecoy = false;

                nacar.GetComponent<AudioSource>().enabled = true;
            

            // Each listed filter component must exist on the main camera, because each lookup's
            // result is used directly.
            Camera.main.GetComponent<CameraFilterPack_TV_WideScreenHorizontal>().enabled = false;
            Camera.main.GetComponent<CameraFilterPack_Vision_Blood_Fast>().enabled = false;
            Camera.main.GetComponent<CameraFilterPack_Distortion_ShockWave>().enabled = false;
            Camera.main.GetComponent<CameraFilterPack_AAA_SuperHexagon>().enabled = false;
            Camera.main.GetComponent<CameraFilterPack_FX_Scan>().enabled = false;
            Camera.main.GetComponent<CameraFilterPack_Drawing_Manga_Flash>().enabled = false;
            Camera.main.GetComponent<CameraFilterPack_Vision_Aura>().enabled = false;
            Camera.main.GetComponent<CameraFilterPack_FX_DigitalMatrix>().enabled = false;


            // Every power button in the scene gets ss1 called on it.
            foreach (powerButt item in FindObjectsOfType<powerButt>())
            {
                item.ss1();
            }

            // The car is put at the start point again 0.1 s later, after this frame's resets and
            // the Reset message have run. Only its position is reapplied, not its rotation.
            Invoke("placeCar", 0.1f);
            Invoke("pPlay", 0.1f);
        }

        private void FV()
        {
            if (!isVR)
            {
                Camera.main.fieldOfView = 20f;
            }
        }

        private void placeCar()
        {
            Transform nacar = GameObject.FindGameObjectWithTag("Player").transform;
            nacar.position = new Vector3(-97.6f, 0f, -121.4f);
        }

        /// <summary>
        /// Called with the finished lesson index. The reward sound plays at once, and the
        /// completion work runs 0.5 s later through finer.
        /// </summary>
        public void fin(int ind)
        {
            // If fin is called twice within 0.5 s, this is overwritten. The first finer then
            // cancels the still-pending second call, so fin2 runs once, with the later index.
            finind = ind;

            Invoke("finer", 0.5f);

            SoundManager.PlaySFX("Reward 1");
        }

        /// <summary>
        /// CancelInvoke removes any other pending "finer" calls, so several fin calls in quick
        /// succession lead to a single fin2.
        /// </summary>
        void finer()
        {
            CancelInvoke("finer");
            fin2(finind);
        }

        private void Awake()
        {
            mmm = FindObjectOfType<menuman>();
        }

        /// <summary>
        /// Saves the lesson as done, rebuilds the menu through end and, at most once, unlocks the
        /// first car. The sum test equals 4 only when lessons 0 to 3 all hold 1. For example, if 0,
        /// 1 and 2 are stored and lesson 3 finishes now, the sum is 4. "unlockfirstcarNn" is still
        /// 0, so it is set to 1, the "notif" image is shown and NCU runs. Once the flag is 1, this
        /// block never runs again.
        /// </summary>
        public void fin2(int ind)
        {
            PlayerPrefs.SetInt("did_tut_" + ind.ToString(), 1);

            // The completion key is written before end, so the checkmarks call inside end already
            // shows the new mark.
            end();

            if (PlayerPrefs.GetInt("did_tut_0", 0) + PlayerPrefs.GetInt("did_tut_1", 0) + PlayerPrefs.GetInt("did_tut_2", 0) + PlayerPrefs.GetInt("did_tut_3", 0) == 4
                && PlayerPrefs.GetInt("unlockfirstcarNn", 0) == 0)
            {
                PlayerPrefs.SetInt("unlockfirstcarNn", 1);
                GameObject.Find("notif").GetComponent<Image>().enabled = true;
                mmm.NCU();
            }

        }

        /// <summary>
        /// Ends the running lesson. It clears startAnyway on CarController and CarUserControl, sets
        /// tutStart false and tutEnd true, and cancels the repeated spawn. Nothing extra happens if
        /// no spawn is scheduled.
        /// </summary>
        public void stopper()
        {
            FindObjectOfType<CarController>().startAnyway = false;
            FindObjectOfType<CarUserControl>().startAnyway = false;
            tutStart = false;
            tutEnd = true;
            CancelInvoke("spawn");
        }



        void Update()
        {

        }





    }

}

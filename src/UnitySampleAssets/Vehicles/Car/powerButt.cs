/*
 * Runs a timed power-up button: the two-digit code in characters 5–6 of the object's name picks a
 * saved level key, bias factors and the effect applied to the player and the manager. Awake caches
 * the two fill images and the scene objects, then setup reads the saved level and decides whether
 * the button can be pressed. Start turns that level and the biases into a drain speed and a
 * recharge speed. doPow applies the effect, marks a menu slot busy and wakes a same-named display
 * copy under one of two panels through dispow. Update drains the first bar, calls endt to undo the
 * effect, then refills the second bar before the button is unlocked again. Copies with isDisp set
 * leave the button alone, never call endt, and hide themselves when their bar empties.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Rendering;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DG.Tweening;

namespace UnitySampleAssets.Vehicles.Car
{
    public class powerButt : MonoBehaviour
    {

        /// <summary>
        /// Multipliers on the drain speed (bias1) and the recharge speed (bias2), indexed directly
        /// by the two-digit code. Only indices 11–13, 21–23, 31–33, 41–43 and 51–53 are set; every
        /// other entry stays 0.
        /// </summary>
        float[] bias1;
        float[] bias2;
        int myn;
        string prefs;
        int code;
        int level;
        /// <summary>
        /// Marks a display copy under powpar1 or powpar2, which mirrors the timer of the pressed
        /// button instead of acting as a button itself.
        /// </summary>
        public bool isDisp;

        int codeNum;
        int ff2;
        string codeText;
        string sf2;
        string myName;
        Transform cubet;
        Transform cubeb;

        managerSc myMan;
        Transform player;
        timesc myTimesc;
        menuman mmm;
        Transform powpar1;
        Transform powpar2;
        /// <summary>
        /// Remembers which menu slot doPow took, so endt frees that same slot even if mmm.inP1 has
        /// changed since.
        /// </summary>
        bool inPP1;
        WheelCollider[] wheels;
        Vector3 tempsize;
        Transform decoyer;

        void Awake()
        {
            // Children 2 and 3 must hold Images: s1 is the active-time bar that drains, and s2 is
            // the recharge bar that fills.
            s1 = transform.GetChild(2).GetComponent<Image>();
            s2 = transform.GetChild(3).GetComponent<Image>();
            s1.fillAmount = 0;
            s2.fillAmount = 0;
            myTimesc = FindObjectOfType<timesc>();
            myMan = FindObjectOfType<managerSc>();

            // A Player-tagged object must exist when Awake runs, because most effects reach into
            // its child hierarchy.
            player = GameObject.FindGameObjectWithTag("Player").transform;
            wheels = FindObjectsOfType<WheelCollider>();
            mmm = FindObjectOfType<menuman>();

            bias1 = new float[100];
            bias2 = new float[100];

            bias1[11] = 1.0f;
            bias1[12] = 1.0f;
            bias1[13] = 1.0f;
            bias1[21] = 1.1f;
            bias1[22] = 0.97f;
            bias1[23] = 1.05f;
            bias1[31] = 0.92f;
            bias1[32] = 0.96f;
            bias1[33] = 0.9f;
            bias1[41] = 0.98f;
            bias1[42] = 0.99f;
            bias1[43] = 0.95f;
            bias1[51] = 1.0f;
            bias1[52] = 1.0f;
            bias1[53] = 1.0f;

            bias2[11] = 1.0f;
            bias2[12] = 1.0f;
            bias2[13] = 1.0f;
            bias2[21] = 1.0f;
            bias2[22] = 0.75f;
            bias2[23] = 1.1f;
            bias2[31] = 0.92f;
            bias2[32] = 0.94f;
            bias2[33] = 0.8f;
            bias2[41] = 0.97f;
            bias2[42] = 0.98f;
            bias2[43] = 0.99f;
            bias2[51] = 1.0f;
            bias2[52] = 1.0f;
            bias2[53] = 1.0f;

            // Both panels must exist under these exact names, because doPow looks up display
            // copies in them by this object's name.
            powpar1 = GameObject.Find("powerzsee1").transform;
            powpar2 = GameObject.Find("powerzsee2").transform;

            setup2();

        }

        public void setup2()
        {
            setup();
        }

        public void setup()
        {
            prefs = string.Empty;
            // Characters 5 and 6 of the name must be digits. A name too short for Substring, or
            // with non-digits there, throws.
            code = int.Parse(transform.name.Substring(5, 2));
            if (code == 21)
            {
                prefs = "brain_lev";
            }
            else if (code == 22)
            {
                prefs = "turret_lev";
            }
            else if (code == 23)
            {
                prefs = "skull_lev";
            }
            else if (code == 31)
            {
                prefs = "rock_lev";
            }
            else if (code == 32)
            {
                prefs = "decoy_lev";
            }
            else if (code == 33)
            {
                prefs = "ghost_lev";
            }
            else if (code == 41)
            {
                prefs = "recycle_lev";
            }
            else if (code == 42)
            {
                prefs = "focus_lev";
            }
            else if (code == 43)
            {
                prefs = "snail_lev";
            }

            // Display copies keep whatever interactable state they already have. Only real buttons
            // are unlocked, and only when the saved level is above zero.
            if (!isDisp)
            {
                level = PlayerPrefs.GetInt(prefs);
                if (level == 0)
                {
                    GetComponent<Button>().interactable = false;
                }
                else
                {
                    GetComponent<Button>().interactable = true;
                }
                // In the tutorial the button is always locked here, which overrides the level
                // check above.
                if (myMan.isTut)
                {
                    GetComponent<Button>().interactable = false;
                    // secset only re-reads the code after half a second. It does not unlock the
                    // button.
                    Invoke("secset", 0.5f);
                }
            }
        }

        void secset()
        {
            code = int.Parse(transform.name.Substring(5, 2));
        }

        /// <summary>
        /// Clears the use flag and both bars and hides this object. isCharging is left as it is.
        /// </summary>
        void doset()
        {
            isUsing = false;

            s1.fillAmount = 0;
            s2.fillAmount = 0;
            gameObject.SetActive(false);
        }

        bool fff;
        /// <summary>
        /// Runs once as Unity's Start and again each time dispow restarts it, so the speeds follow
        /// the current saved level. speed1 is reset from PlayerPrefs before the bias is applied, so
        /// the bias is never applied twice.
        /// </summary>
        public IEnumerator Start()
        {
            fff = false;

            // speed1 is level + 1. speed2 is capped at 5, so recharge stops getting faster beyond
            // level 4.
            speed1 = PlayerPrefs.GetInt(prefs) + 1;
            speed2 = Mathf.Min(5, PlayerPrefs.GetInt(prefs) + 1);

            myName = name;

            codeText = myName.Substring(5, 2);

            codeNum = int.Parse(codeText);

            // Example for code 22 at level 1: speed1 = 2 × 0.97 = 1.94 and speed2 = 2 × 0.75 =
            // 1.5.
            speed1 *= bias1[codeNum];
            speed2 *= bias2[codeNum];

            if (codeText == "22")
            {

				// The player's first child's second child must contain Cube_turret. Only a
				// positive x scale is stored as the size to grow to, so a cube already shrunk to
				// zero by an earlier run keeps the earlier size. The cube is then shown at zero
				// scale so doPow can tween it up.
				cubet = player.GetChild (0).GetChild (1).FindChild ("Cube_turret");
				
				if (cubet.localScale.x > 0){
					oScale = cubet.localScale.x;
				}
				cubet.gameObject.SetActive (true);
				cubet.localScale = Vector3.zero;

            }

            if (codeText == "21")
            {

				// Same pattern for Cube_brain, feeding oScale2.
				cubeb = player.GetChild (0).GetChild (1).FindChild ("Cube_brain");

				if (cubeb.localScale.x > 0) {
					oScale2 = cubeb.localScale.x;
				}
				cubeb.gameObject.SetActive (true);
				cubeb.localScale = Vector3.zero;

            }


            // The tutorial fixes speed1 for some codes regardless of level. For example, 22 gets
            // 999, which gives 7 × 999 = 6993 seconds of active time.
            if (myMan.isTut)
            {
                if (code == 32)
                {
                    speed1 = 3;
                }
                if (code == 22)
                {
                    speed1 = 999;
                }
                if (code == 23)
                {
                    speed1 = 7;
                }
                if (code == 41)
                {
                    speed1 = 7;
                }
            }


            yield return true;
        }

        bool isUsing;
        bool isCharging;

        float speed1;
        float speed2;

        Image s1;
        Image s2;

        bool scaon = true;

        /// <summary>
        /// Target scales for the turret and brain cubes. Each stays 1 if Start never saw a positive
        /// scale.
        /// </summary>
        float oScale = 1;
        float oScale2 = 1;

        /// <summary>
        /// StartCoroutine cannot run on an inactive GameObject, so the reset only happens while
        /// this object is active.
        /// </summary>
        public void ss1()
        {
            if (gameObject.activeSelf)
            {
                StartCoroutine(onlyS12());
            }
        }

        /// <summary>
        /// Resets every visual a power can turn on: the camera filters, the player's effect
        /// children, both bars and both flags. It does not call endt, so currPow, the slot flags
        /// and the manager's power flags are not changed here.
        /// </summary>
        public IEnumerator onlyS12()
        {

            // If a replayscreen object exists, it is moved back to its parent's origin.
            if (GameObject.Find("replayscreen") != null)
            {
                (GameObject.Find("replayscreen").GetComponent<RectTransform>()).localPosition = Vector3.zero;
            }

            Camera.main.GetComponent<CameraFilterPack_TV_WideScreenHorizontal>().enabled = false;
            Camera.main.GetComponent<CameraFilterPack_Vision_Blood_Fast>().enabled = false;
            Camera.main.GetComponent<CameraFilterPack_Distortion_ShockWave>().enabled = false;
            Camera.main.GetComponent<CameraFilterPack_AAA_SuperHexagon>().enabled = false;
            Camera.main.GetComponent<CameraFilterPack_FX_Scan>().enabled = false;
            Camera.main.GetComponent<CameraFilterPack_Drawing_Manga_Flash>().enabled = false;
            Camera.main.GetComponent<CameraFilterPack_Vision_Aura>().enabled = false;
            Camera.main.GetComponent<CameraFilterPack_FX_DigitalMatrix>().enabled = false;

            // The player must have direct children named elecy, blob, skully and radar.
            player.transform.FindChild("elecy").gameObject.SetActive(false);
            player.transform.FindChild("blob").gameObject.SetActive(false);

            player.transform.FindChild("skully").gameObject.SetActive(false);
            player.transform.FindChild("radar").gameObject.SetActive(false);

            isUsing = false;
            isCharging = false;

            s1.fillAmount = 0;
            s2.fillAmount = 0;
            if (!isDisp)
            {
                level = PlayerPrefs.GetInt(prefs);
                // A level of 0 does not lock the button here; the button keeps its current state.
                if (level > 0)
                {
                    GetComponent<Button>().interactable = true;
                }
                if (myMan.isTut)
                {
                    GetComponent<Button>().interactable = false;
                    Invoke("secset", 0.5f);
                }
            }
            else
            {
                // Display copies only hide after the reset.
                gameObject.SetActive(false);
            }

            yield return true;

        }

        /// <summary>
        /// Called on the display copy by doPow. It fills s1 so Update drains it, and restarts Start
        /// so the copy's speeds come from the same name code and saved level as the pressed button.
        /// </summary>
        public void dispow()
        {

            fff = true;

            s1.fillAmount = 1;
            s2.fillAmount = 0;
            isUsing = true;
            gameObject.SetActive(true);
            StartCoroutine(Start());

        }

        /// <summary>
        /// The slot flag and inPP1 are set from the same mmm.inP1 test that later picks the panel
        /// for the display copy. s1 is filled before Update can drain it.
        /// </summary>
        public void doPow()
        {
            if (mmm.inP1)
            {
                inPP1 = true;
                mmm.handleb("power1");
                mmm.occP1 = true;
            }
            else
            {
                inPP1 = false;
                mmm.occP2 = true;
                mmm.handleb("power2");
            }

            // currPow counts the powers currently running; endt decrements it when the timer runs
            // out.
            myMan.currPow++;
            myMan.nodrunk();

            myMan.powerdid++;

            SoundManager.PlaySFX("pump");

            // Any power use counts when misslev is 5. Decoy (32) and ghost (33) also check levels
            // 8 and 14 further below.
            if (mmm.misslev == 5 && !mmm.missdo1)
            {
                mmm.finmiss(0);
            }

            myTimesc.didpow = true;
            s1.fillAmount = 1;
            s2.fillAmount = 0;
            isUsing = true;
            GetComponent<Button>().interactable = false;

            // Stores a per-code flag set to 1 on every use, for example the key skyline sub1 21.
            PlayerPrefs.SetInt("skyline sub1 " + transform.name.Substring(5, 2), 1);
            if (mmm.inP1)
            {
                // The display copy must share this object's name exactly. It is activated before
                // dispow is called, so its coroutine can start.
                powpar1.FindChild(this.name).gameObject.SetActive(true);

            }
            else
            {
                powpar2.FindChild(this.name).gameObject.SetActive(true);
            }

            if (mmm.inP1)
            {
                powpar1.FindChild(this.name).GetComponent<powerButt>().dispow();

            }
            else
            {
                powpar2.FindChild(this.name).GetComponent<powerButt>().dispow();
            }

            // Each branch applies one code's effect. endt holds the matching undo for the same
            // code.
            if (transform.name.Substring(5, 2) == "21")
            {

                // Example: brain level 2 gives zombieatt 3. The brain cube then grows to oScale2
                // over 1 second.
                myMan.zombieatt = PlayerPrefs.GetInt("brain_lev") + 1;

                player.GetChild(0).GetChild(1).FindChild("Cube_brain").DOScale(Vector3.one * oScale2, 1);

            }
            else if (transform.name.Substring(5, 2) == "23")
            {

                // Skull sets zombienum to saved level + 2, so level 3 gives 5; the tutorial forces
                // 8.
                myMan.zombienum = PlayerPrefs.GetInt("skull_lev") + 2;


                if (myMan.isTut)
                {
                    myMan.zombienum = 8;
                }

                player.GetChild(0).GetChild(1).FindChild("Cube_virus").gameObject.SetActive(true);
            }
            else if (transform.name.Substring(5, 2) == "31")
            {
                Camera.main.GetComponent<CameraFilterPack_AAA_SuperHexagon>().enabled = true;
                myMan.isRock = true;

                player.transform.FindChild("shiny").gameObject.SetActive(true);
            }
            else if (transform.name.Substring(5, 2) == "33")
            {

                myMan.isGhost = true;

                // Ghost moves the player's model child to layer 17 and switches its renderers to a
                // transparent shader; renderers tagged leave keep their shader. endt puts back
                // layer 10 and Mobile/Diffuse.
                player.GetChild(0).GetChild(0).gameObject.layer = 17;

                if (player.transform.GetChild(0).GetChild(1).GetComponent<Renderer>())
                {
                    player.transform.GetChild(0).GetChild(1).GetComponent<Renderer>().material.shader = Shader.Find("Mobile/Transparent/Vertex Color");
                }

                if (player.transform.GetChild(0).GetChild(1).childCount > 0)
                {
                    foreach (Renderer r in player.transform.GetChild(0).GetChild(1).GetComponentsInChildren<Renderer>())
                    {
                        if (r.CompareTag("leave"))
                        {
                            continue;
                        }
                        r.material.shader = Shader.Find("Mobile/Transparent/Vertex Color");
                    }
                }

                if (mmm.misslev == 14 && !mmm.missdo1)
                {
                    mmm.finmiss(0);
                }



            }
            else if (transform.name.Substring(5, 2) == "32")
            {

                // Decoy clones the player's skin prefab from Resources/skins. TrimEnd with a
                // character array strips every trailing character found in "(Clone)" to form the
                // resource name.
                decoyer = Instantiate(Resources.Load<Transform>("skins/" + player.GetChild(0).name.TrimEnd("(Clone)".ToCharArray())), player.position, player.rotation);
                decoyer.GetChild(0).gameObject.layer = 17;

                // The AI cars below, and endt later, find the clone through this tag, so the tag
                // must be set before those lookups.
                decoyer.tag = "Decoy";

                if (decoyer.GetChild(1).GetComponent<Renderer>())
                {
                    decoyer.GetChild(1).GetComponent<Renderer>().material.shader = Shader.Find("Mobile/Transparent/Vertex Color");
                }

                if (decoyer.GetChild(1).childCount > 0)
                {
                    foreach (Renderer r in decoyer.GetChild(1).GetComponentsInChildren<Renderer>())
                    {
                        if (r.CompareTag("leave"))
                        {
                            // Unlike ghost, the decoy hides renderers tagged leave instead of
                            // keeping them as they are.
                            r.enabled = false;
                            continue;
                        }
                        r.material.shader = Shader.Find("Mobile/Transparent/Vertex Color");
                    }
                }

                myMan.isDecoy = true;


                foreach (CarAIControl cai in FindObjectsOfType<CarAIControl>())
                {
                    cai.target = GameObject.FindGameObjectWithTag("Decoy").transform;
                }

                if (mmm.misslev == 8 && !mmm.missdo1)
                {
                    mmm.finmiss(0);
                }
            }
            else if (transform.name.Substring(5, 2) == "42")
            {

                Camera.main.GetComponent<CameraFilterPack_Vision_Blood_Fast>().enabled = true;
                player.transform.FindChild("skully").gameObject.SetActive(true);
                // Focus sets spawnnum to saved level + 1; endt resets it to 1.
                myMan.spawnnum = PlayerPrefs.GetInt("focus_lev") + 1;
            }
            else if (transform.name.Substring(5, 2) == "41")
            {
                myMan.isRecycle = true;
                player.transform.FindChild("elecy").gameObject.SetActive(true);
            }
            else if (transform.name.Substring(5, 2) == "43")
            {
                myMan.isJello = true;
                player.transform.FindChild("radar").gameObject.SetActive(true);

                // Jello calls respeed on every AI car after isJello changes, both here and in
                // endt.
                foreach (CarAIControl cai in FindObjectsOfType<CarAIControl>())
                {
                    cai.respeed();
                }
            }
            else if (transform.name.Substring(5, 2) == "22")
            {
                // The turret cube grows to oScale over 1 second, starting from the zero scale
                // Start gave it.
                player.GetChild(0).GetChild(1).FindChild("Cube_turret").DOScale(Vector3.one * oScale, 1);
				
            }
        }

        /// <summary>
        /// Undoes doPow when s1 empties on a real button. It frees the slot recorded in inPP1,
        /// decrements currPow and reverses the effect chosen by the name code.
        /// </summary>
        void endt()
        {
            myMan.currPow--;

            // The end sound is not played once the game is over.
            if (!myMan.gameOver)
            {
                SoundManager.PlaySFX("robot3");
            }

            if (inPP1)
            {
                mmm.occP1 = false;
            }
            else
            {
                mmm.occP2 = false;
            }

            if (transform.name.Substring(5, 2) == "21")
            {
                Camera.main.GetComponent<CameraFilterPack_Vision_Aura>().enabled = false;
                myMan.zombieatt = 0;

                player.GetChild(0).GetChild(1).FindChild("Cube_brain").DOScale(Vector3.zero, 1);
            }
            else if (transform.name.Substring(5, 2) == "23")
            {

                // The skull reset depends on the skin: 2 for skin12, 1 for every other skin.
                if (GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).name == "skin12")
                {
                    myMan.zombienum = 2;
                }
                else
                {
                    myMan.zombienum = 1;
                }
                player.GetChild(0).GetChild(1).FindChild("Cube_virus").gameObject.SetActive(false);
            }
            else if (transform.name.Substring(5, 2) == "31")
            {
                Camera.main.GetComponent<CameraFilterPack_AAA_SuperHexagon>().enabled = false;
                player.transform.FindChild("shiny").gameObject.SetActive(false);
                myMan.isRock = false;
            }
            else if (transform.name.Substring(5, 2) == "33")
            {
                player.GetChild(0).GetChild(0).gameObject.layer = 10;

                if (player.transform.GetChild(0).GetChild(1).GetComponent<Renderer>())
                {
                    player.transform.GetChild(0).GetChild(1).GetComponent<Renderer>().material.shader = Shader.Find("Mobile/Diffuse");
                }

                if (player.transform.GetChild(0).GetChild(1).childCount > 0)
                {
                    foreach (Renderer r in player.transform.GetChild(0).GetChild(1).GetComponentsInChildren<Renderer>())
                    {
                        if (r.CompareTag("leave"))
                        {
                            continue;
                        }
                        r.material.shader = Shader.Find("Mobile/Diffuse");
                    }
                }

                myMan.isGhost = false;
            }
            else if (transform.name.Substring(5, 2) == "32")
            {
                Destroy(GameObject.FindGameObjectWithTag("Decoy"));
                myMan.isDecoy = false;

                foreach (CarAIControl cai in FindObjectsOfType<CarAIControl>())
                {
                    cai.target = GameObject.FindGameObjectWithTag("Player").transform;
                }

                // Ending the decoy during tutorial step 6 completes that step.
                if (myMan.isTut && mmm.tutMan.currTut == 6)
                {
                    mmm.tutMan.fin(6);
                }
            }
            else if (transform.name.Substring(5, 2) == "42")
            {
                Camera.main.GetComponent<CameraFilterPack_Vision_Blood_Fast>().enabled = false;
                player.transform.FindChild("skully").gameObject.SetActive(false);
                myMan.spawnnum = 1;

            }
            else if (transform.name.Substring(5, 2) == "41")
            {
                myMan.isRecycle = false;
                player.transform.FindChild("elecy").gameObject.SetActive(false);
                Camera.main.GetComponent<CameraFilterPack_FX_DigitalMatrix>().enabled = false;
            }
            else if (transform.name.Substring(5, 2) == "43")
            {
                myMan.isJello = false;
                player.transform.FindChild("radar").gameObject.SetActive(false);

                foreach (CarAIControl cai in FindObjectsOfType<CarAIControl>())
                {
                    cai.respeed();
                }
            }
            else if (transform.name.Substring(5, 2) == "22")
            {

                player.GetChild(0).GetChild(1).FindChild("Cube_turret").DOScale(Vector3.zero, 1);
                
            }
        }

        float v1;
        float v2;
        float v3;

        /// <summary>
        /// Each use has two phases: drain s1 while isUsing, then fill s2 while isCharging. The
        /// button is unlocked only when the second phase ends.
        /// </summary>
        void Update()
        {
            if (isUsing)
            {
                // The drain rate is 1 / (7 × speed1) per second, so the active time is 7 × speed1
                // seconds. Example: code 21 at level 2 has speed1 3.3 and lasts 23.1 seconds.
                v1 = (1f / speed1);
                v2 = v1 / 7f;

                s1.fillAmount -= v2 * Time.deltaTime;

                if (s1.fillAmount <= 0)
                {
                    s1.fillAmount = 0;
                    isUsing = false;

                    if (!isDisp)
                    {
                        // Real buttons undo their effect. Display copies only hide, which also
                        // stops their Update.
                        endt();
                    }
                    else
                    {
                        gameObject.SetActive(false);
                    }

                    // Charging starts immediately after the effect ends.
                    isCharging = true;
                }
            }

            else if (isCharging)
            {


                // The fill rate is speed2 / 800 per second, so recharge takes 800 / speed2
                // seconds. Example: speed2 = 3 takes about 267 seconds, and the cap of 5 at bias 1
                // takes 160 seconds.
                v1 = (speed2 / 800f);

                s2.fillAmount += v1 * Time.deltaTime;

                if (s2.fillAmount >= 1)
                {
                    // s2 is emptied again so the bar looks idle while the button waits to be
                    // pressed.
                    s2.fillAmount = 0;
                    isCharging = false;

                    if (!isDisp)
                    {
                        GetComponent<Button>().interactable = true;
                    }
                }
            }

        }
    }
}

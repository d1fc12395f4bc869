/*
 * Shows the running score and the combo multiplier with a rating label. hit raises the multiplier
 * and restarts a dec_time timer. If no further hit arrives, decmul drops it back to the base
 * value. FixedUpdate animates the displayed score toward mypoints in steps rather than jumping.
 * hit also checks multiplier-based mission and tutorial goals in menuman.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnitySampleAssets.Vehicles.Car
{
public class pointsc : MonoBehaviour
{
	private managerSc myMan;
	private Text myt;
	public Text multx,multx2;
	public int mypoints;
	private int currpoints,all;
	public int mul;
	private int diff=10;
	public int mult_base=1;
	public int isD = 1;
	public float dec_time = 1f;
	private string tt;
	/// <summary>
	/// Ten rating labels per language, one for each rounded multiplier from 1 to 10.
	/// </summary>
	private string[] labels,labelstr,labelsar;

	private Color mC;
	private float mv,factor;

	private menuman mmm;
	private string templ;

	// Use this for initialization
	void Start ()
	{
		myt = GetComponent<Text> ();
		multx = GameObject.Find ("mult").GetComponent<Text> ();
		multx2 = GameObject.Find ("mult").transform.GetChild (0).GetComponent<Text> ();
		myMan = FindObjectOfType<managerSc> ();

		mmm = FindObjectOfType<menuman> ();
		// Scales the label font for the screen aspect. A 1920×1080 screen gives 0.5625 / 0.5625 =
		// 1.
		factor = 0.5625f / ((Screen.height * 1f) / Screen.width);
		labels=new string[10];
		labelsar=new string[10];
		labelstr=new string[10];
		labels[0] = "AVERAGE";
		labels[1] = "DECENT";
		labels[2] = "GOOD";
		labels[3] = "GREAT";
		labels[4] = "EXCELLENT";
		labels[5] = "SUPERB";
		labels[6] = "AMAZING";
		labels[7] = "UNREAL";
		labels[8] = "LEGENDARY";
		labels[9] = "LEGENDARY";

		labelstr[0] = "EH İŞTE";
		labelstr[1] = "İDARE EDER";
		labelstr[2] = "İYİ";
		labelstr[3] = "GÜZEL";
		labelstr[4] = "HARİKA";
		labelstr[5] = "SÜPER";
		labelstr[6] = "ENFES";
		labelstr[7] = "İNANILMAZ";
		labelstr[8] = "EFSANE";
		labelstr[9] = "KRAL";


		labelsar [0] = "ﻱﺩﺎﻋ";
		labelsar [1] = "ﻱﺩﺎﻋ";
		labelsar [2] = "ﺪﻴﺟ";
		labelsar [3] = "ًﺍﺪﺟ ﺪﻴﺟ";
		labelsar [4] = "ﺯﺎﺘﻣ";
		labelsar [5] = "ﻊﺋﺍﺭ";
		labelsar [6] = "ﻊﺋﺍﺭ";
		labelsar [7] = "ﻕﺭﺎﺧ";
		labelsar [8] = "ﻱﺭﻮﻄﺳﺃ";
		labelsar [9] = "ﻱﺭﻮﻄﺳﺃ";
		// mC starts all zero, so alpha is set once here to keep every later color opaque.
		mC.a = 1f;

	}

	void addp ()
	{
		if (myMan.didStart && !myMan.gameOver) {
			mypoints += 5;
		}
	}

	void decmul()
	{
		mul = 0;
		multx.text = Mathf.Min (9.9f, mult_base * isD + mul / 10f*isD).ToString ("0.0");
		mC.r = 1;
		mC.g = 1;
		mC.b = 0;
		multx2.color = mC;
		if (mmm.isEnglish) {
			multx2.text = "AVERAGE";
		} else if (mmm.isArabic) {
			multx2.text = "ﻱﺩﺎﻋ";
		}else if (mmm.isTurkish) {
			multx2.text = "EH İŞTE";
		}
		multx2.fontSize = (int)(30f*factor);
		CancelInvoke ("decmul");
		// decmul reschedules itself, so once triggered it keeps resetting the combo every dec_time
		// seconds until hit delays it.
		Invoke ("decmul", dec_time);
	}

	public void hit (bool isCC)
	{
		CancelInvoke ("decmul");
		Invoke ("decmul", dec_time);
		
		if (isCC) {
			// Close calls add 0.5 to the multiplier, other hits 0.1. With mult_base 1, isD 1 and
			// mul 12, mv = 1 + 1.2 = 2.2. The green channel is 1 - 1.2/8.9 ≈ 0.87, and the label
			// index is 2 - 1 = 1.
			mul += 5;
		} else {
			mul++;
		}
		// The 9.9 cap rounds to 10, so the label index stays at most 9.
		mv = Mathf.Min (9.9f, mult_base * isD + mul / 10f*isD);
		multx.text = mv.ToString ("0.0");
		mC.r = 1;
		mC.g = (1 - ((mv - 1) / 8.9f));
		mC.b = 0;
		multx2.color = mC;
		multx2.fontSize = (int)((30 + (mv - 1) / 0.333f) * factor);
		if (mmm.isEnglish) {
			multx2.text = labels [Mathf.RoundToInt (mv)-1];
		} else if (mmm.isArabic) {
			multx2.text = labelsar [Mathf.RoundToInt (mv)-1];
		} else if (mmm.isTurkish) {
			multx2.text = labelstr [Mathf.RoundToInt (mv)-1];
		}
		if (mmm.misslev == 4) {
			if(!mmm.missdo3){
			if (Mathf.Round (Mathf.Min (9.9f, mult_base * isD + mul / 10f*isD)*10) >= 15) {
					mmm.finmiss (2);
				}
			}
		} else if (mmm.misslev == 7) {
			if (!mmm.missdo2) {
				if(Mathf.Round (Mathf.Min (9.9f, mult_base * isD + mul / 10f*isD)*10) >= 25) {
					mmm.finmiss (1);
				}
			}
		} else if (mmm.misslev == 15) {
			if(!mmm.missdo3){
				if(Mathf.Round (Mathf.Min (9.9f, mult_base * isD + mul / 10f*isD)*10) >= 50) {
					mmm.finmiss (2);
				}
			}
		}else if(mmm.misslev>17){
			if(!mmm.missdo1){
				// Goals compare the multiplier times ten. For missions above 17 the target rises
				// by 1.0x every three levels: level 20 needs min(99, 10·(5+1)) = 60, which is
				// 6.0x.
				if(Mathf.Round (Mathf.Min (9.9f, mult_base * isD + mul / 10f*isD)*10) >= Mathf.Round(Mathf.Min(99,10*(5+((mmm.misslev-17)/3f))))){
					mmm.finmiss (0);
				}
			}
		}
		if (mmm.isTut) {
			if (mmm.tutMan.currTut == 10) {
				if (Mathf.Round (Mathf.Min (9.9f, mult_base * isD + mul / 10f*isD)*10) >= 50) {
					mmm.tutMan.fin (10);
				}
			}
		}
	}

	void FixedUpdate ()
	{
		all++;
		if (all < diff) {
			return;
		}
		all = 0;
		if (currpoints != mypoints) {
			// Counts up in steps of 500, 50, 5 or 1 by the size of the gap. A gap of 1200 adds
			// 500. If mypoints is below the displayed value, the Min snaps the display straight to
			// it.
			if (mypoints - currpoints > 1000) {
				currpoints += 500;
			} else if (mypoints - currpoints > 100) {
				currpoints += 50;
			} else if (mypoints - currpoints > 10) {
				currpoints += 5;
			} else {
				currpoints += 1;
			}
			currpoints = Mathf.Min (currpoints, mypoints);

			myt.text = ""+currpoints;
		}
	}
}
}

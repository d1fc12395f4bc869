/*
 * Runs the level clock. It shows the time elapsed since refe as minutes:seconds, with milliseconds
 * in a child Text, and counts down targetTime minutes on two door TextMeshes. When the countdown
 * ends, the Gate animation plays once, guarded by managerSc.isGateOpen. Every 0.1 s, checkach
 * compares the elapsed time f1 with the active mission's time goal and completes the mission
 * through menuman.finmiss.
 */
using UnityEngine;

using UnityEngine.UI;
using System;
using UnitySampleAssets.Vehicles.Car;

public class timesc : MonoBehaviour {
	private Text myt;
	public float targetTime=10;
	Slider VHS_slider;
	public float refe;
	int t1;
	int t2;
	int t3;
	int t4;
	float f1;
	string ssl;
	managerSc mym;
	menuman mmm;
	int nog;
	public TimeSpan t;
	public bool didpow;
	string s1,s2,s3,s4;
	Text cc;
	float now;
	string ms;
	TextMesh DOORTEXT;
	TextMesh DOORTEXT2;
	TextMesh ttss;
	Slider gM;
	string lef;
	void Awake(){

		Cursor.visible=true;
		Screen.lockCursor=false;
		DOORTEXT=GameObject.Find("THREEMESH1").GetComponent<TextMesh>();
		DOORTEXT2=GameObject.Find("THREEM3").GetComponent<TextMesh>();
		myt=GetComponent<Text>();
		mym=FindObjectOfType<managerSc>();
		mmm=FindObjectOfType<menuman>();
		InvokeRepeating("checkach",.1f,.1f);
		cc=transform.GetChild(0).GetComponent<Text>();
		gM=FindObjectOfType<gasmetersc>().GetComponent<Slider>();
	}
	void checkach(){
		if(mmm.misslev==2){
			if(f1>20 && !mmm.missdo3){
				mmm.finmiss(2);
			}
		}else if(mmm.misslev==6){
			if(!mmm.missdo3 && f1>(60)){
				mmm.finmiss(2);
			}
		}else if(mmm.misslev==9){
			if(!mmm.missdo3 && f1>(120)){
				mmm.finmiss(2);
			}			
		}else if(mmm.misslev==10){
			if(!mmm.missdo3 && f1>(120) && !didpow){
				mmm.finmiss(2);
			}			
		}else if(mmm.misslev==13){
			if(!mmm.missdo3 && f1>(300)){
				mmm.finmiss(2);
			}			
		}else if(mmm.misslev==16){
			if(!mmm.missdo3 && f1>(600)){
				mmm.finmiss(2);
			}
		}else if(mmm.misslev>17){
			// Later missions scale with their number: misslev 18 needs (18-7)*60 = 660 s.
			if(!mmm.missdo2 && f1>((mmm.misslev-7)*60)){
				mmm.finmiss(1);
			}				
		}
	}
	void Update () {
		if(mym.didStart && !mym.gameOver){
			now=Time.time;
			f1=now-refe;
			t=TimeSpan.FromSeconds(f1);
			t1=t.Hours;
			// Minutes are floored from TotalMinutes, so hours are folded in and the display can
			// pass 59.
			t2=((Mathf.FloorToInt((float)t.TotalMinutes)));
			t3=t.Seconds;
			t4=t.Milliseconds;
			
			// Example: f1 = 125.4 gives 02:05 here and 400 in the milliseconds text.
			ssl=t2.ToString("00")+":"+((t3)).ToString("00");
			
			ms=t4.ToString("000");
			cc.text=(ms);
			myt.text=(ssl);
			if(t.TotalMinutes<targetTime){
				// Shows the remaining time. With targetTime 10 and f1 = 125.4 it reads 07:54.
				lef=String.Format("{0:00}:{1:00}", Mathf.FloorToInt((float)(TimeSpan.FromSeconds(60*targetTime)-t).TotalMinutes), (TimeSpan.FromSeconds(60*targetTime)-t).Seconds);
			}else{
				lef="00:00";
				
				if(!mym.isGateOpen){
					mym.isGateOpen=true;
					GameObject.Find("Gate").GetComponent<Animator>().Play("OpenGate");
				}
			}
			if(DOORTEXT!=null){
				DOORTEXT.text=(lef);	
			}else{
				DOORTEXT=GameObject.Find("THREEMESH1").GetComponent<TextMesh>();
			}
			
			if(DOORTEXT2!=null){
				DOORTEXT2.text=(lef);	
			}else{
				DOORTEXT2=GameObject.Find("DOORTEXT2").GetComponent<TextMesh>();
			}
		}else{DOORTEXT2.text=string.Empty;		
		}

	}
}

/*
 * Shows a floating score popup for a scoring event. doer localizes the event label, scales the
 * base points by the current multiplier, colours and sizes the text by the result, adds it to the
 * running score and logs it in a rolling list under the manager's marker. All popups share
 * myMan.lastTime, so one that arrives within waitTime (0.2 s) of the last is deferred: doer stores
 * its label and points in myt2 and points2, and doer2 retries every 0.125 s until that window has
 * passed.
 */
using UnityEngine;
using PathologicalGames;
using UnityEngine.UI;

namespace UnitySampleAssets.Vehicles.Car
{
	public class textpresc : MonoBehaviour {
		pointsc pointer;
		float waitTime = .2f;
		managerSc myMan;
		bool isVR;
		Animator myAnim;
		Text myT;
		TextMesh myTM;
		int totpoints;
		string myt2;
		int points2;
		bool cond;
		float mult;
		Color mC;
		Vector2 pos;
		Vector3 pos2;
		bool isCC;

	/// <summary>
	/// Parents the popup under Canvas2, or in VR under that canvas's second child. Passing false
	/// keeps the popup's local layout values rather than its world position.
	/// </summary>
	void Awake(){
			pointer=FindObjectOfType<pointsc>();
			myMan=FindObjectOfType<managerSc>();
			if(myMan.isVR){
				isVR=true;
			}
			if(myMan.isVR){
			transform.SetParent(GameObject.Find("Canvas2").transform.GetChild(1),false);
			}else{
				transform.SetParent(GameObject.Find("Canvas2").transform,false);
			}
			myAnim=GetComponent<Animator>();
			myT=GetComponent<Text>();
		}

		public void doer(string myt,int points){
			// Integer division truncates toward zero, so inputs from -13 to 13 become 0. Only -14
			// or less reaches the negative branch, which shows an empty popup and scores nothing.
			points/=14;
		if(points<0){
				myT.text=string.Empty;
				myAnim.Play("textTalkAppear");
				return;
			}
		// Only these two labels set isCC, which is later passed to pointer.hit.
		if(myt=="Close Call! +" || myt=="Zombie! +"){
				isCC=true;
			}else{
				isCC=false;
			}

			// Labels are compared in English, so translation runs after the isCC check. Labels not
			// listed here stay in English.
			if(myMan.mmm.isArabic){
			
				if(myt=="Mission! +" ){
					myt="ﺔﻤﻬﻣ +";
				}else if(myt=="Close Call! +"){
					
					myt="ﻚﻴﺷﻭ ﻡﺩﺎﺼﺗ +";	
				}else if(myt=="Zombie! +" ){
					myt="ﻲﺒﻣﻭﺯ +";
						
				}else if(myt=="Skid! +" ){
						
					myt="ﻂﻴﺤﻔﺗ +";
				}else if(myt=="Ultimate Skid! +" ){
						
					myt="ﻞﻳﻮﻃ ﻂﻴﺤﻔﺗ +";
				}else if(myt=="Undercall! +" ){
						
					myt="ﻲﻠﻔﺳ ﻚﻴﺷﻭ +";
				}else if(myt=="Shortcut! +" ){
						
					myt="ﺮﺼﺘﺨﻣ ﻖﻳﺮﻃ! +";
				}else if(myt=="Juggle! +" ){
						
					myt="ﻡﺩﺎﺼﺗ +";
				}else if(myt=="Matador! +" ){
						
					myt="ﺭﻭﺩﺎﺗﺎﻣ +";
				}else if(myt=="Standoff! +" ){
						
					myt="ﺔﻬﺟﺍﻮﻣ +";
				}else if(myt=="Major Skid! +" ){
						
					myt="ﻕﺭﺎﺧ ﻂﻴﺤﻔﺗ +";
				}
			
			}else if(myMan.mmm.isTurkish){
				
				if(myt=="Mission! +" ){
					myt="GÖREV! +";
				}else if(myt=="Close Call! +"){
					
					myt="TAMPON TOZU! +";	
				}else if(myt=="Zombie! +" ){
					myt="ZOMBİ! +";
					
				}else if(myt=="Skid! +" ){
					
					myt="PATİNAJ! +";
				}else if(myt=="Ultimate Skid! +" ){
					
					myt="UZUN PATİNAJ! +";
				}else if(myt=="Undercall! +" ){
					
					myt="ALTTAN ALMA! +";
				}else if(myt=="Shortcut! +" ){
					
					myt="KESTİRME! +";
				}else if(myt=="Juggle! +" ){
					
					myt="HOKKABAZ! +";
				}else if(myt=="Matador! +" ){
					
					myt="  MATADOR! +";
				}else if(myt=="Standoff! +" ){
					
					myt="DÜELLO MODU! +";
				}else if(myt=="Major Skid! +" ){
					
					myt="ULTRA PATİNAJ! +";
				}
				
			}
			
			myt2=myt;
			points2=points;
			if(Time.time-myMan.lastTime>waitTime){
				// The multiplier is capped at 9.9 and is zero whenever isD is zero. Example:
				// mult_base 1, mul 5 and isD 1 give 1.5, so 10 points become 15.
				mult=Mathf.Min(9.9f,pointer.mult_base*pointer.isD+(pointer.mul/10f)*pointer.isD);
			totpoints=(int)Mathf.Round(points*mult);
			// This path always awards at least 1 point, even when mult is zero.
			totpoints=Mathf.Max(totpoints,1);
				mC.r=(1);
				// Green falls as the score grows, so the colour shifts from yellow toward red. For
				// 15 points it is (255-7.5)/255, about 0.97.
				mC.g=(255f-(totpoints/2f))/255f;
				mC.b=0;
				mC.a=.75f;
				myT.text=myt+totpoints.ToString();
				// Font size runs from 20 to 150. For 15 points it is (int)2.25 + 20 = 22, and 867
				// points or more reach the cap.
				myT.fontSize=(int)Mathf.Min(130,(totpoints/1000f)*150)+20;
				myT.color=(mC);
				pointer.mypoints+=totpoints;
				if(totpoints>0){
					if(myMan.marker!=null){
						myMan.marker.GetChild(myMan.markerInd).GetComponent<Text>().color=mC;
						// Writes the current row and blanks the next one as an end marker.
						// markerInd cycles through 0 to 8, so marker needs at least ten children,
						// while markerIndm keeps counting as the visible entry number.
						myMan.marker.GetChild(myMan.markerInd).GetComponent<Text>().text="<color=#999999>"+myMan.markerIndm.ToString()+". </color><color=#54fa6b> ("+mult.ToString()+")</color>: "+myT.text;
						myMan.marker.GetChild(myMan.markerInd+1).GetComponent<Text>().text=string.Empty;
						
						myMan.markerInd++;
						myMan.markerIndm++;
						if(myMan.markerInd>8){
							myMan.markerInd=0;
						}
					}		
				}
				
				pointer.hit(isCC);
				myMan.lastTime=Time.time;

			myAnim.Play("textTalkAppear");
			}else{
				mult=Mathf.Min(9.9f,pointer.mult_base*pointer.isD+(pointer.mul/10f)*pointer.isD);
				// On the deferred path, mult is computed now and used for the log text, but doer2
				// recomputes the points from points2 when it runs.
				Invoke("doer2",.125f);
			}
		}

		void checkC(){
			if(myMan.marker!=null){
				cond=true;
			}
		}

	void OnSpawned(){
			if(!isVR){
				// Integer Random.Range excludes the max, so x lies between -50 and 49. y is never
				// set and stays 0.
				pos.x=Random.Range(-50,50);
				GetComponent<RectTransform>().anchoredPosition=(pos);
			}else{
					
				pos2.x=Random.Range(-50,50);
				pos2.y=Random.Range(-50,50);
				pos2.z=50;
				GetComponent<RectTransform>().localRotation=(Quaternion.identity);
				GetComponent<RectTransform>().anchoredPosition3D=(pos2);
				// After placement, the popup is moved one more unit along negative local z.
				lp=transform.localPosition;
				lp.z--;
				transform.localPosition=(lp);
			}

		}
		Vector3 lp;
		float mult2;
		public void doer2 (){
			
			
			if(Time.time-myMan.lastTime>waitTime){
				
				// Uses the same formula as doer but without the minimum of 1, so a zero multiplier
				// yields 0 points and the marker log is skipped.
				totpoints=(int)Mathf.Round(points2*Mathf.Min(9.9f,pointer.mult_base*pointer.isD+(pointer.mul/10f)*pointer.isD));

				myT.text=myt2+totpoints.ToString();
				myT.fontSize=(int)Mathf.Min(130,(totpoints/1000f)*150)+20;
				mC.r=(1);
				mC.g=(255f-(totpoints/2f))/255f;
				mC.b=0;
				mC.a=.75f;
					myT.color=(mC);
				
				pointer.mypoints+=totpoints;
				pointer.hit(isCC);
				myMan.lastTime=Time.time;
				myAnim.Play("textTalkAppear");

					
				if(totpoints>0){
					
					if(myMan.marker!=null){
						
						myMan.marker.GetChild(myMan.markerInd).GetComponent<Text>().color=mC;
						
						myMan.marker.GetChild(myMan.markerInd).GetComponent<Text>().text="<color=#999999>"+myMan.markerIndm.ToString()+". </color><color=#54fa6b> ("+mult.ToString()+")</color>: "+myT.text;
						myMan.marker.GetChild(myMan.markerInd+1).GetComponent<Text>().text=string.Empty;
						
						
						myMan.markerInd++;
						myMan.markerIndm++;
						if(myMan.markerInd>8){
							myMan.markerInd=0;
						}
					}
					
					
				}

			}else{
				// Another popup's window is still open, so this call is retried; it repeats until
				// a gap of waitTime appears.
				Invoke("doer2",.125f);
			}
		}
	}
}

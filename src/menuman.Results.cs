/*
 * Builds the results screen when a run ends. It resets the menu buttons, closes any open pause or
 * power menus and slows the three tk animators. It adds the run's money to the saved coins, then
 * fills the score, crash multiplier, money and time fields and refreshes every coin label. It also
 * reloads the mission level and completion flags from PlayerPrefs and turns off the camera
 * effects. The coroutine does all of this in its first step and then yields once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnitySampleAssets.Vehicles.Car;
using System.Text;


public partial class menuman : MonoBehaviour {




	IEnumerator FIN()
	{
		// checkJeb is queued three times, at 1, 2 and 3 seconds after the screen opens.
		Invoke("checkJeb",1f);
		Invoke("checkJeb",2f);
		Invoke("checkJeb",3f);

		GameObject.Find("Button_LB (1)").transform.localScale=Vector3.one;
		GameObject.Find("Button_Levels (1)").transform.localScale=Vector3.one;
		GameObject.Find("Button_Shop (1)").transform.localScale=Vector3.one;
		GameObject.Find("Button_cred (1)").transform.localScale=Vector3.one;
		GameObject.Find("Button_p1").transform.localScale=Vector3.one;
		GameObject.Find("Button_p2").transform.localScale=Vector3.one;
		GameObject.Find("Button_p3").transform.localScale=Vector3.one;
		GameObject.Find("Button_p5").transform.localScale=Vector3.one;

		PlayerPrefs.SetInt("didOver",1);
		if(inpause)
		{
			// Pause and power menus are closed through handleb first, so the results panel does
			// not open on top of them.
			handleb("pause");

		}
		if(inpow)
		{
			if(inP1)
				handleb("power1");
			else
				handleb("power2");	
		}

		GameObject.FindGameObjectWithTag("Player").transform.FindChild("THREEM3").localEulerAngles=Vector3.zero;


		tk1ani.speed=.125f;
		tk2ani.speed=.125f;
		tk3ani.speed=.125f;

		updateunlockers();
		Invoke("playReward4",.5f);

		Canv2.transform.GetChild(0).GetComponent<RectTransform>().localScale=new Vector3(0f,1f,1f);
		Canv2.GetComponent<GraphicRaycaster>().enabled=false;
		myMan.puthint();
		oth.GetComponent<RectTransform>().localScale=Vector3.one;
		oth.GetComponent<Animator>().Play("Other_in");
		// On tvOS or standalone, the Retry button gets focus so that the results can be used with
		// a controller or keyboard.
		if(Application.platform==RuntimePlatform.tvOS || standalone)
			myEventSystem.GetComponent<EventSystem>().SetSelectedGameObject(oth.FindChild("Button_Retry").gameObject);
		
		oth.FindChild("Buttonh").GetComponent<Button>().enabled=true;

		misslev=PlayerPrefs.GetInt("mission_lev",1);
		missdo=PlayerPrefs.GetString("mission_do","000");

		// mission_do holds one '0' or '1' per mission slot. For example, "010" sets only missdo2.
		// A string shorter than three characters fails here.
		missdo1=missdo.ToCharArray()[0]=='1';
		missdo2=missdo.ToCharArray()[1]=='1';
		missdo3=missdo.ToCharArray()[2]=='1';

		missdoz[0]=missdo1;
		missdoz[1]=missdo2;
		missdoz[2]=missdo3;

		mybutts.localScale=Vector3.one;

		// Coins are saved before the moneysc2 labels refresh below, so those labels already show
		// the new total.
		PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins",0)+totmon);
		oth.GetChild(0).FindChild("p").GetComponent<Text>().text=mscore.ToString();
		oth.GetChild(1).FindChild("p").GetComponent<Text>().text="x"+crashm.ToString("0.0");
		oth.GetChild(2).FindChild("p").GetComponent<totmonsc>().totsco=totmon;
		oth.GetChild(2).FindChild("p").GetComponent<totmonsc>().domon();
		oth.FindChild("ImageTt").FindChild("digmay").GetComponent<Text>().text=FindObjectOfType<timesc>().GetComponent<Text>().text;
		oth.FindChild("ImageTt").FindChild("digmay").GetChild(0).GetComponent<Text>().text=FindObjectOfType<timesc>().transform.GetChild(0).GetComponent<Text>().text;


		if(!tooksc)
			oth.FindChild("Buttonf").GetComponent<Image>().enabled=false;
		else
			oth.FindChild("Buttonf").GetComponent<Image>().enabled=true;
		foreach(moneysc2 a in mymonz)
		{
			a.xUpdate();
		}
		if(GameObject.Find("replayscreen")!=null)
		{
			GameObject.Find("replayscreen").GetComponent<RectTransform>().localPosition=Vector3.zero;
		}
		Camera.main.GetComponent<CameraFilterPack_TV_WideScreenHorizontal>().enabled=false;
		Camera.main.GetComponent<CameraFilterPack_Vision_Blood_Fast>().enabled=false;
		Camera.main.GetComponent<CameraFilterPack_Distortion_ShockWave>().enabled=false;
		Camera.main.GetComponent<CameraFilterPack_AAA_SuperHexagon>().enabled=false;
		Camera.main.GetComponent<CameraFilterPack_FX_Scan>().enabled=false;
		Camera.main.GetComponent<CameraFilterPack_Drawing_Manga_Flash>().enabled=false;
		Camera.main.GetComponent<CameraFilterPack_Vision_Aura>().enabled=false;
		Camera.main.GetComponent<CameraFilterPack_FX_DigitalMatrix>().enabled=false;

		MenuM.FindChild("bottom").FindChild("Image1").GetComponent<Animator>().Play("circ_in");
		// Cancelling first means EP runs once, one second from now, even if FIN runs again.
		CancelInvoke("EP");
		Invoke("EP",1f);
		Invoke("doMo",.1f);
        if (!standalone)
        {
            wierdb.interactable = true;
        }
        yield return true;
	}





}

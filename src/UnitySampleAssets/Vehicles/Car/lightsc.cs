using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car
{
/// <summary>
/// Day and night on the directional light. stage 1 is day, 2 dusk, 3 night; the stages follow
/// each other on a timer once en() starts the cycle, so night comes 40 s into a run.
/// </summary>
public class lightsc : MonoBehaviour
{
	public int stage=1;
	// Stage 2 and stage 3 unlocked this run; D1 and D2 show their lamps l1 and l2.
	public bool d1;
	public bool d2;
	public GameObject l1;
	public GameObject l2;
	Light myl;
	float dayi;
	// Seconds spent in each stage (index = stage): day 20, dusk 20, night 30.
	float[] dur={0f,20f,20f,30f};
	// Light intensity of each stage as a share of the scene's day light.
	float[] inten={0f,1f,.6f,.25f};

	void Awake(){
		myl=GetComponent<Light>();
		dayi=myl.intensity;
	}

	/// <summary>
	/// Back to day with no stage unlocked; the cycle waits for en().
	/// </summary>
	public void init(){
		CancelInvoke("changeS");
		stage=1;
		d1=false;
		d2=false;
		D1();
		D2();
		myl.intensity=dayi;
	}

	public void en(){
		CancelInvoke("changeS");
		Invoke("changeS",dur[stage]);
	}

	/// <summary>
	/// Next stage, night going back to day; a fence broken at night calls it too, so the next
	/// fence needs another night.
	/// </summary>
	public void changeS(){
		stage=stage%3+1;
		myl.intensity=dayi*inten[stage];
		en();
	}

	public void D1(){
		if(l1!=null){
			l1.SetActive(d1);
		}
	}

	public void D2(){
		if(l2!=null){
			l2.SetActive(d2);
		}
	}
}
}

using UnityEngine;
using UnitySampleAssets.Vehicles.Car;

public class spotscript : MonoBehaviour {

	lightsc myL;
	Light ll;

	// Use this for initialization
	void Start () {
	
		ll = GetComponent<Light>();
		myL = FindObjectOfType<lightsc>();
		ll.enabled = false;
		spotcheck();
	
	}
	
	void spotcheck () {
	
		if(myL.stage > 2)
		{
			ll.enabled = true;
			// About ten 0.05 steps reach the 0.5 cap.
			if(ll.intensity < 0.5f)
			{
				ll.intensity += 0.05f;
			}
		}
		else
		{
			if(ll.intensity > 0)
			{
				ll.intensity -= 0.05f;
			}
		}
		
		// Drop any pending call so only one recheck stays queued.
		CancelInvoke("spotcheck");
		Invoke("spotcheck", Random.Range(0f, 0.3f));
	}
}

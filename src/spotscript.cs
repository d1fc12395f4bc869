/*
 * Fades the attached light up while the lightsc stage exceeds 2, and down otherwise.
 */
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;

public class spotscript : MonoBehaviour {

	lightsc myL;
	Light spot;

	// Use this for initialization
	void Start () {
	
		spot = GetComponent<Light>();
		myL = FindObjectOfType<lightsc>();
		spot.enabled = false;
		spotcheck();
	
	}
	
	void spotcheck () {
	
		if(myL.stage > 2)
		{
			spot.enabled = true;
			if(spot.intensity < 0.5f)
			{
				spot.intensity += 0.05f;
			}
		}
		else
		{
			if(spot.intensity > 0)
			{
				spot.intensity -= 0.05f;
			}
		}
		
		// Drops any pending call so only one timer loop runs.
		CancelInvoke("spotcheck");
		// Reschedules within 0.3 seconds, stepping intensity by 0.05 each pass.
		Invoke("spotcheck", Random.Range(0f, 0.3f));
	}
}

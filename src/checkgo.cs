using UnityEngine;
using UnitySampleAssets.Vehicles.Car;

public class checkgo : MonoBehaviour {
	managerSc mym;
	bool cond = true;
	// Use this for initialization
	void Start () {
		mym = FindObjectOfType<managerSc> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Starts a once-per-second poll after the run begins. cond keeps it from being scheduled
		// twice.
		if (cond && mym.didStart) {
			InvokeRepeating("chend",1.0f,1.0f);
			cond = false;
		}
	}
	/// <summary>
	/// Removes this object at the first poll after game over.
	/// </summary>
	void chend(){
		if (mym.gameOver) {
			CancelInvoke ("chend");
			Destroy (gameObject);
		}
	}
}

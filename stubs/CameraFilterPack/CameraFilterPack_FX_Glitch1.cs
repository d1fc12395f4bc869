// Stand-in for Camera Filter Pack's FX_Glitch1 camera effect: nothing is drawn, enabled is kept.
using UnityEngine;

public class CameraFilterPack_FX_Glitch1 : MonoBehaviour {
	// doon and doon2 are the project's own additions to this effect: a short glitch that switches itself off.
	public void doon() {
		enabled = true;
		CancelInvoke("doof");
		Invoke("doof", 0.2f);
	}

	// Weaker than doon: a shorter pulse.
	public void doon2() {
		enabled = true;
		CancelInvoke("doof");
		Invoke("doof", 0.1f);
	}

	void doof() {
		enabled = false;
	}
}

// Stand-in for the Unity sample assets' Bloom image effect: nothing is drawn, enabled is kept.
using UnityEngine;

namespace UnitySampleAssets.ImageEffects {
	public class Bloom : MonoBehaviour {
		// didd is the project's own addition (benchmanager's "bloom" button sends it): bloom off.
		public void didd() {
			enabled = false;
		}
	}
}

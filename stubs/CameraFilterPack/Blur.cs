// Stand-in for the Unity sample assets' Blur image effect: nothing is drawn, enabled is kept.
using UnityEngine;

namespace UnitySampleAssets.ImageEffects {
	public class Blur : MonoBehaviour {
	}
}

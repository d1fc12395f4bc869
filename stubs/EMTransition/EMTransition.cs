// Stand-in for the EMTransition screen transition: nothing is drawn.
using UnityEngine;

public class EMTransition : MonoBehaviour {
	public void Play() {
	}
}

// Stand-in for the EMTransition screen transition: nothing is drawn, a play is recorded.
using UnityEngine;

public class EMTransition : MonoBehaviour {
	public bool played;

	public void Play() {
		played = true;
	}
}

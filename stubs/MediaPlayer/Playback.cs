// Stand-in for the Playback image-sequence player used by movieTest: no frames are shown.
using UnityEngine;

public class Playback : MonoBehaviour {
	public string sequenceFolder;

	public void LoadSequence(string folder, bool play) {
	}
}

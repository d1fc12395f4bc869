// Stand-in for the Playback image-sequence player used by movieTest: no frames are shown, the load is recorded.
using UnityEngine;

public class Playback : MonoBehaviour {
	public string sequenceFolder;
	// What LoadSequence was asked for last.
	public string loadedSequence;
	public bool loadedPlay;

	public void LoadSequence(string folder, bool play) {
		loadedSequence = folder;
		loadedPlay = play;
	}
}

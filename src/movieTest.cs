using UnityEngine;

public class movieTest : MonoBehaviour {

	public Playback p;
	int ind;
	// Use this for initialization
	void Start () {
		p=GetComponent<Playback>();
	}
	
	// Update is called once per frame
	public bool Doit;
	void Update () {
		// Doit is a one-shot trigger and is cleared here. ind increments before the load, so the
		// first folder loaded is "videos/tut/1".
		if(Doit)
		{
            Doit = false;
			ind++;
			
			p.sequenceFolder="videos/tut/"+ind;
			p.LoadSequence("videos/tut/"+ind.ToString(), true);

		}
	}
}

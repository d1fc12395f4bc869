/*
 * Setting run snaps every Finish-tagged object's local position to the nearest multiple of 5 on
 * each axis, then clears run. For example, 12.4 becomes 10, and 12.5 also becomes 10 because
 * Mathf.Round sends halves to even.
 */
using UnityEngine;

public class snapRoads : MonoBehaviour {

	public bool run;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if (run)
        {
            run = false;
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("Finish"))
            {
                Vector3 pos = g.transform.localPosition;
                g.transform.localPosition = new Vector3(Mathf.Round(pos.x / 5f) * 5f, Mathf.Round(pos.y / 5f) * 5f, Mathf.Round(pos.z / 5f) * 5f);
            }
        }
	}
}

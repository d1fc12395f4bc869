/*
 * Shows the time left until a target, with minutes:seconds on this Text and milliseconds on its
 * child. The display is red while counting down, and green once past zero, when it counts the
 * overrun instead.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnitySampleAssets.Vehicles.Car;

public class countdowner : MonoBehaviour {
	Text myt;
	public float refe;
	Text ccv;
	managerSc mym;
	public TimeSpan t;
	int nog;
	float f1;
	int t1;
	int t2;
	int t3;
	int t4;
	public float target;
	bool doonce = true;
	bool isneg;
	string s1;
	string s2;
	string s3;
	string s4;
	string ss;
	// Use this for initialization
	void Start () {
		myt = GetComponent<Text> ();
		mym = FindObjectOfType<managerSc> ();
		ccv = transform.GetChild (0).GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (mym.didStart && !mym.gameOver) {
			// Example: refe 10, target 60 and Time.time 25 give 45 s left; at Time.time 80 the
			// result is -10, shown as 00:10 in green.
			f1 = Time.time - refe;
			f1 = target - f1;
			if (f1 < 0) {
				f1 = -f1;
				isneg = true;
			} else {
				isneg = false;
			}
			if (isneg && ccv.color == Color.red) {
				doonce = false;
				ccv.color = Color.green;
				myt.color = Color.green;
			} else if (!isneg && ccv.color != Color.red) {
				ccv.color = Color.red;
				myt.color = Color.red;
			}
			t = TimeSpan.FromSeconds (f1);
			t1 = t.Hours;
			// Whole minutes, not wrapped at 60, so 75 minutes shows as 75.
			t2 = Mathf.FloorToInt ((float)t.TotalMinutes);
			t3 = t.Seconds;
			t4 = t.Milliseconds;
			ss = t2.ToString ("00") + ":" + t3.ToString ("00");
			ccv.text = t4.ToString ("000");
			myt.text = ss;
		} else {
			doonce = true;
		}
	}
}

/*
 * Sets waon while a collider tagged Untagged or Dangerous is inside this trigger and clears it
 * when one leaves; entries are ignored once the manager reports game over.
 */
using UnityEngine;
using DG.Tweening;
using UnitySampleAssets.Vehicles.Car;
using UnityEngine.UI;

public class cubesc : MonoBehaviour {
	Image warning;
	bool waon;
	Tweener a1;
	Tweener a2;
	managerSc myman;
	bool inda;
	float danger;
	Color white;
	Color trans;
	Image[] warchi;
	bool myw;
	float myrot;
	Color tran;
	// Use this for initialization
	void Start () {
		InvokeRepeating ("nFixedUpdate", 0.05f, 0.05f);
		white = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		trans = new Color (1.0f, 1.0f, 1.0f, 0.0f);
		myman = FindObjectOfType<managerSc> ();
		warchi  = GameObject.Find ("warning").transform.GetComponentsInChildren<Image>();

	}
	void OnTriggerEnter(Collider col){
		if (waon || myman.gameOver) {
			return;
		}
		// This is a single flag, not a count, so the first matching exit clears it even if another
		// such collider is still inside.
		if (col.CompareTag ("Untagged") || col.CompareTag ("Dangerous")) {
			waon = true;
		}
	}
	void nFixedUpdate(){
	}
	void OnTriggerExit(Collider col){
		if (!waon) {
			return;
		}
		if (col.CompareTag ("Untagged") || col.CompareTag ("Dangerous")) {
			waon = false;
		}
	}
}

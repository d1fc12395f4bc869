/*
 * Notification popup that moves itself under Canvas2, keeping its local layout, and plays "notify"
 * at half speed each time it's spawned.
 */
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;
using UnityEngine.UI;
using PathologicalGames;

public class notisc : MonoBehaviour {

	Animator myAnim;
	managerSc myMan;

	// Use this for initialization
	void Awake () {
		transform.SetParent(GameObject.Find("Canvas2").transform,false);
		myMan=FindObjectOfType<managerSc>();
		myAnim=GetComponent<Animator>();
		myAnim.speed=.5f;
	}
	
	void OnSpawned () {
		myAnim.Play("notify");

	}
}

using UnityEngine;


using UnityEngine.UI;

using UnityEngine.EventSystems;



public class button_mirror : MonoBehaviour,IPointerClickHandler {
	GameObject rearCam;
	// Use this for initialization
	void Start () {
		// GameObject.Find only sees active objects, so RearView must be active when Start runs.
		rearCam = GameObject.Find ("RearView");
	}
	/// <summary>
	/// Each click flips the rear-view object on or off.
	/// </summary>
	public void OnPointerClick(PointerEventData data){
		if (rearCam.activeSelf) {
			rearCam.SetActive (false);
		} else {
			rearCam.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

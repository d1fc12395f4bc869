/*
 * Moves a UI image as a gamepad-driven cursor from the cursorX and cursorY axes. Each frame it
 * selects the topmost UI object under the cursor in the EventSystem, so buttons react without a
 * mouse. Start hides the system cursor.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class cursormove : MonoBehaviour {
	Camera myCam;
	EventSystem myEvent;
	RectTransform myRec;
	bool isVisible=true;
	Vector2 pos;
	Vector2 shift;
	GameObject lastHit;

	void Start () {
		myRec = GetComponent<RectTransform> ();
		pos = myRec.anchoredPosition;
		myEvent = GameObject.Find ("EventSystem").GetComponent<EventSystem> ();
		myCam = GameObject.Find ("UI_Cam").GetComponent<Camera> ();
		shift = new Vector2 (960, 540);
		Cursor.visible = false;
	}
	void OnBecameVisible(){
		isVisible = true;
	}
	void OnBecameInvisible(){
		isVisible = false;
	}

	void Update () {
		// A 0.15 dead zone applies; past it the cursor moves 14.5 units per frame at full tilt,
		// regardless of frame time.
		if (Mathf.Abs (Input.GetAxis ("cursorX")) > 0.15f) {
			pos.x += (Input.GetAxis ("cursorX")) * 14.5f;
		}
		if(Mathf.Abs(Input.GetAxis("cursorY"))>0.15f){
			pos.y -= (Input.GetAxis ("cursorY")) * 14.5f;
		}
		// Clamps to half the screen on each side of the anchor; integer division means a height of
		// 1080 gives ±540.
		if (pos.y < -Screen.height / 2) {
			pos.y = -Screen.height / 2;
		}
		if (pos.y > Screen.height / 2) {
			pos.y = Screen.height / 2;
		}
		if (pos.x < -Screen.width / 2) {
			pos.x = -Screen.width / 2;
		}
		if (pos.x > Screen.width / 2) {
			pos.x = Screen.width / 2;
		}
		myRec.anchoredPosition = pos;
		PointerEventData pData = new PointerEventData (EventSystem.current);
		pData.position = myRec.position;
		List<RaycastResult> results = new List<RaycastResult> ();
		EventSystem.current.RaycastAll (pData, results);
		if (results.Count > 0) {
			if (lastHit == null || myEvent.currentSelectedGameObject != results [0].gameObject) {
				myEvent.SetSelectedGameObject (results [0].gameObject);
			}
			// A hit on a child named "Background" selects its parent instead.
			if (results [0].gameObject.name == "Background") {
				myEvent.SetSelectedGameObject (results [0].gameObject.transform.parent.gameObject);
			}
			lastHit = results [0].gameObject;
		}else{
			myEvent.SetSelectedGameObject (null);
		}

	}
}

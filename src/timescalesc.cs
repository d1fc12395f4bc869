/*
 * Shows the current Time.timeScale in this object's Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class timescalesc : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {


		GetComponent<Text>().text=(Time.timeScale.ToString());
	}
}

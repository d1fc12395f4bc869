/*
 * Declares an empty behaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class timesc2 : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}

using UnityEngine;

public class millsc : MonoBehaviour {

	// Use this for initialization
	Vector3 v;
	/// <summary>
	/// Only z is set, so the mill turns 1 degree about its local z axis on every physics step. At
	/// the default 0.02 s step that is 50 degrees a second.
	/// </summary>
	void Start () {

		v.z=1f;
	}
	
	void FixedUpdate () {
		transform.Rotate(v);
	}
}

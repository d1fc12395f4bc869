/*
 * Keeps this object at the offset from the Player-tagged car that it had at Start, without
 * rotating it.
 */
using UnityEngine;

public class camfollow : MonoBehaviour {
	Vector3 initPos;
	Transform mainCar;
	void Start () {
	
		initPos = transform.position;
		mainCar = GameObject.FindGameObjectWithTag ("Player").transform;
		initPos = initPos - mainCar.position;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = initPos + mainCar.position;
	}
}

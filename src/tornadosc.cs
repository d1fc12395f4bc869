/*
 * Turns each pooled object to a random heading about its own vertical axis when it is spawned.
 */
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;
using PathologicalGames;

public class tornadosc : MonoBehaviour {

	void OnSpawned(){
		transform.RotateAround(transform.position,Vector3.up,Random.Range(0f,360f));
	}
}

using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class camzoom : MonoBehaviour {
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}

using UnityEngine;

public class particlesc : MonoBehaviour {

	ParticleSystem aa;
	// Use this for initialization
	void Awake () {
		// The ParticleSystem is fetched once, so pooled reuse does not look it up again.
		aa=GetComponent<ParticleSystem>();
	}
	
	void OnSpawned () {
	}
}

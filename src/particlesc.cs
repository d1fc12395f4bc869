using UnityEngine;

public class particlesc : MonoBehaviour {

	ParticleSystem particles;
	// Use this for initialization
	void Awake () {
		// The ParticleSystem is fetched once, so pooled reuse does not look it up again.
		particles=GetComponent<ParticleSystem>();
	}
	
	void OnSpawned () {
	}
}

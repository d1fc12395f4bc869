using UnityEngine;

public class newcartsc : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// This pushes any Rigidbody it hits with a world-space force of (5,5,5) in the default Force
	/// mode.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		if(collision.collider.GetComponent<Rigidbody>())
		{
			collision.collider.GetComponent<Rigidbody>().AddForce(5f,5f,5f);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class moncoll : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Any trigger object whose name starts with "money" is destroyed outright.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.name.StartsWith("money"))
		{
			Destroy(other.gameObject);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}

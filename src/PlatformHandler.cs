/*
 * Keeps this object active only when running on either of two chosen platforms.
 */
using UnityEngine;

public class PlatformHandler : MonoBehaviour
{
	public RuntimePlatform plat1, plat2;
	
	void Awake ()
	{
		if (Application.platform == plat1 || Application.platform == plat2)
			gameObject.SetActive(true);
		else
			gameObject.SetActive(false);
	}	

	void Update ()
	{
	}
}

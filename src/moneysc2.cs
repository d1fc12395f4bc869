/*
 * Shows the saved "coins" count, or "zombs" when ismon is false, rereading it whenever xUpdate
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class moneysc2 : MonoBehaviour {

	public bool ismon=true;
	// Use this for initialization
	void Start () {
		xUpdate ();
	}
	public void xUpdate () {
		if(ismon)
		{
			GetComponent<Text>().text=PlayerPrefs.GetInt("coins",0).ToString();
		}
		else
		{
			GetComponent<Text>().text=PlayerPrefs.GetInt("zombs",0).ToString();
		} 
	}
}

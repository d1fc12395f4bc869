/*
 * Each time it is enabled, disables the button and hides child p's text when the PlayerPrefs int
 * named by prefa is 1, otherwise restores both.
 */
using UnityEngine;
using UnityEngine.UI;

public class tempweap : MonoBehaviour {
 public string prefa;
 // Use this for initialization
 void Start () {
	
 }
 void OnEnable () {
  if (PlayerPrefs.GetInt(prefa,0)==1) {
   GetComponent<UnityEngine.UI.Button>().interactable=false;
   transform.FindChild("p").GetComponent<Text>().enabled=false;
  } else {
    transform.FindChild("p").GetComponent<Text>().enabled=true; 
GetComponent<UnityEngine.UI.Button>().interactable=true;
  }
 }
}

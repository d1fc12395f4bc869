using UnityEngine;
public class talksc : MonoBehaviour {
 public string sed;
 /// <summary>
 /// Clearing also cancels any other pending clear, so a second doer within the second is cleared when
 /// the first timer fires.
 /// </summary>
 void clear () {
  CancelInvoke("clear");
  GetComponent<UnityEngine.UI.Text>().text=string.Empty;
 }
 public void doer (string sed) {
  GetComponent<UnityEngine.UI.Text>().text=sed;
  Invoke("clear",1f);
 }
 // Use this for initialization
 void Start () {
    
 }
	
 // Update is called once per frame
 void Update () {

 }
}

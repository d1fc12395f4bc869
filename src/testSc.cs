using UnityEngine;
public class testSc : MonoBehaviour {
 // Use this for initialization
 void Start () {
	
 }

 // Update is called once per frame
 void Update () {
  // Logs the height every frame. It needs a Rigidbody on this object.
  Debug.Log(GetComponent<Rigidbody>().position.y);
 }
}

using UnityEngine;
using DG.Tweening;
using Holoville.HOTween;

public class movewind : MonoBehaviour {

	// Use this for initialization
	void Start () {
		InvokeRepeating("mover",5f,5f);
	}

	void mover () {
		// Every 5 s this tweens over 5 s to a random x/z offset from -100 to 99. The result is
		// clamped to x in [-200,300] and z in [-300,170], and y is forced to 0. For example, x 280
		// plus 50 gives 300.
		HOTween.To (transform,5f, new TweenParms ().Prop ("position", new Vector3(Mathf.Max(-200f,Mathf.Min(300f,transform.position.x+Random.Range(-100,100))),0f,Mathf.Max(-300f,Mathf.Min(170f,transform.position.z+Random.Range(-100,100))))).Ease(EaseType.Linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

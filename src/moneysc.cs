using UnityEngine;
using DG.Tweening;

public class moneysc : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		mover ();
	}


	/// <summary>
	/// mover and moveUp call each other every second, so the coin bobs between y 0.5 and 2 forever.
	/// Each tween lasts 1 s, so they run back to back.
	/// </summary>
	void mover()
	{

		transform.DOMove (new Vector3(transform.position.x,.5f,transform.position.z),1f).SetEase(Ease.Linear);
		Invoke ("moveUp", 1f);
	}

	void moveUp()
	{

		transform.DOMove (new Vector3(transform.position.x,2f,transform.position.z),1f).SetEase(Ease.Linear);
		Invoke ("mover", 1f);
	}

	// Update is called once per frame
	void Update () {
	
	}
}

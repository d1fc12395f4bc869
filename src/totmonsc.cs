/*
 * Animates a Text that counts up to totsco, starting 0.5 s after domon is called. Each physics
 * step adds 300, 30, 3 or 1, depending on the gap left.
 */
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;
using UnityEngine.UI;

public class totmonsc : MonoBehaviour {
	public int totsco;
	int currpoints;

	public bool all;
	Text myt;

	void Start () {
		myt=GetComponent<Text>();
	}
	
	public void domon(){
		Invoke("startCount",.5f);
	}
	void startCount(){
		all=true;
	}	
	
	void FixedUpdate () {
		if(!all){return;}
		if(currpoints<totsco){
			// Example: a count to totsco 1250 from 0 goes to 300, then by 30s to 1170, by 3s to
			// 1242 and by 1s to 1250. currpoints is not reset, so a later count resumes from the
			// last value.
			if(totsco-currpoints>1000){
				currpoints+=300;
			}else if(totsco-currpoints>100){
				currpoints+=30;
			}else if(totsco-currpoints>10){
				currpoints+=3;
			}else{
				currpoints+=1;
			}
			myt.text=currpoints.ToString();
		}else{
			all=false;
			currpoints=totsco;
			myt.text=currpoints.ToString();
		}
	}
}

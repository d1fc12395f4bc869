using UnityEngine;

/// <summary>
/// Drives the menu car (child 0) round a circle of radius 10 that starts at its resting point,
/// one lap in about 25 s, while isEn is set.
/// </summary>
public class drivearound : MonoBehaviour {
	public bool isEn=true;
	float ang;
	float rad=10f;
	// Radians per second.
	float angsp=.25f;

	void Update(){
		if(!isEn){
			return;
		}
		ang+=angsp*Time.deltaTime;
		Transform car=transform.GetChild(0);
		car.localPosition=new Vector3(Mathf.Sin(ang)*rad,0f,(Mathf.Cos(ang)-1f)*rad);
		// Faces along the circle: the path's direction is (cos, 0, -sin).
		car.localRotation=Quaternion.Euler(0f,90f+ang*Mathf.Rad2Deg,0f);
	}
}

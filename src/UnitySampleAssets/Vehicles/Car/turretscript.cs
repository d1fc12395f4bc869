/*
 * Runs a player-side turret that retargets the nearest live Dangerous object each second and fires
 * pooled bullets along its facing. The firing interval comes from the saved turret_lev, or from
 * myrate for turrets with isReal, and is fixed at 1.5 s in the tutorial. fire relies on dist from
 * setT, so outside the tutorial a turret with no target within 100 units stays silent. The class
 * also holds a pair of routines that ramp the timescale down and back up.
 */
using UnityEngine;
using PathologicalGames;

namespace UnitySampleAssets.Vehicles.Car
{
	public class turretscript : MonoBehaviour {
		float rate;
		float dist=99999f;
		public bool isReal=false;
		public float myrate;
		managerSc myMan;
		Transform target;
		
		SpawnPool carpool;
		Transform bullpre;
		Transform bu;
		Vector3 FForce;
		GameObject[] jects;
		int nearest;
		int ind;

		void Start () {
			myMan=FindObjectOfType<managerSc>();
			if(!isReal){
			rate=2.1f*PlayerPrefs.GetInt("turret_lev",0)+1;
			}else{
				rate=myrate*2;
			}
				
			// The interval is 15/rate seconds. Level 0 gives 15 s, level 2 gives 15/5.2, about 2.9
			// s, and an isReal turret with myrate 1 gives 7.5 s.
			rate=5/rate*3;
			InvokeRepeating("setT",1,1);
			if(myMan.isTut){rate=1.5f;}
				// The first shot waits an extra 0 to 1 s, so turrets do not fire in step.
				InvokeRepeating("fire",((Random.Range(0.0f,1.0f))+rate),rate);
			carpool=PoolManager.Pools[("Cars")];
			bullpre=carpool.prefabs["bullet"];
		}
		void slowmo(){
			// Halves timeScale each step and keeps fixedDeltaTime at timeScale/50. Starting from 1
			// it goes 0.5, 0.25, 0.125, 0.0625, and then hands over to fastmo.
			Time.timeScale-=(Time.timeScale/2f);
			Time.fixedDeltaTime=Time.timeScale/50f;
		if(Time.timeScale>0.1f){
				Invoke("slowmo",0.1f*Time.timeScale);
			}else{
				Invoke("fastmo",0.25f*Time.timeScale);
			}
		}
		void fastmo(){
			// Raises timeScale by half each step, for example 0.0625, 0.094, 0.14, until it passes
			// 1. It is then reset to exactly 1 with the default 0.02 physics step.
			Time.timeScale+=(Time.timeScale/2f);
			Time.fixedDeltaTime=(Time.timeScale/50f);
			if(Time.timeScale<1f){
				Invoke("fastmo",(.1f)*Time.timeScale);
			}else{
				Time.timeScale=1;
				Time.fixedDeltaTime=.02f;
			}
		}

		void fire(){
			
			if(myMan.gameOver || !gameObject.activeSelf  || !myMan.didStart || (transform.localScale.x<.1f  || dist>100)){
				// In the tutorial none of these checks stops the shot; the tutorial gate below
				// applies instead.
				if(!myMan.isTut){return;}
			}
			if(myMan.isTut){
				if(!myMan.mmm.tutMan.tutStart || myMan.mmm.tutMan.tutEnd){return;}
			}
			FForce=transform.GetChild(0).position;
			// The bullet appears one unit above the first child's position.
			FForce.y++;
			bu=carpool.Spawn(bullpre,FForce,transform.rotation);
			FForce=(25000f*(transform.TransformDirection(0,0,1)));
			bu.tag="bullet";
			bu.GetComponent<Rigidbody>().AddForce(FForce);
			bu.GetComponent<bulletsc>().ig=transform.root;
			myMan.turrshots++;
		}
        
		/// <summary>
		/// Once a second, picks the nearest "Dangerous" object that is not dead; every such object
		/// needs a player_collision. nearest stays -9 when none qualifies, and the old target is kept.
		/// </summary>
		void setT(){
			
			if(!gameObject.activeSelf){return;}
			ind=0;
			jects=GameObject.FindGameObjectsWithTag("Dangerous");
			dist=99999f;
			nearest=-9;
			foreach (var item in jects) {
				if(dist>Vector3.Distance(item.transform.position,transform.position) && !item.GetComponent<player_collision>().isDead){
					nearest=ind;
					dist=Vector3.Distance(item.transform.position,transform.position);
				}
				ind+=1;
			}
			if(nearest>=0){target=jects[nearest].transform;}
		}

		void Update () {
			if(myMan.gameOver && !myMan.isTut){return;}
			if(!myMan.didStart && !myMan.isTut){return;}
			if(target!=null){
				transform.LookAt(target.position+Vector3.up);				
			}else{
				// With no target, setT runs every frame instead of once a second until a target is
				// found.
				if(myMan.didStart){setT();}
			}
		}

		void OnEnable(){
            
		}
	}
}

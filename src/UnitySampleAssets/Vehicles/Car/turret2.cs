/*
 * Drives an enemy turret that fires pooled bullets at the player, or at the object tagged Decoy
 * while the manager's decoy mode is on. Setup runs once through Start, which Awake also invokes
 * after 0.05 s and didsta guards. On-site turrets start firing in Start, while pooled ones start
 * in OnSpawned and stop in OnDespawned. Each shot aims ahead of the target's velocity and marks
 * the predicted spot with a pooled reticle.
 */
using UnityEngine;
using PathologicalGames;

namespace UnitySampleAssets.Vehicles.Car
{
	public class turret2 : MonoBehaviour {
		float rate=5;
		public bool enabledd=true;
		float dist=99999f;
		bool didsta=false;
		public bool onsite=false;
		managerSc myMan;
		Transform player;
		SpawnPool parpool;
		Transform rect2;
		Transform target;
		CarAIControl mycar;
		
		SpawnPool carpool;
		Transform bullpre;
		Transform bu;
		GameObject[] jects;
		int myc;
		int cc;


		float lead;
		void Start () {
		// Makes setup run only once, whether Start is reached by Unity's call or by the invoke
		// from Awake.
		if(didsta){return;}	
		myMan=FindObjectOfType<managerSc>();
		didsta=true;
		rate=5;
		carpool=PoolManager.Pools["Cars"];
		bullpre=carpool.prefabs["bullet"];
			

		parpool=PoolManager.Pools["Particles"];
		rect2=parpool.prefabs["reticle"];

		target=GameObject.FindGameObjectWithTag("Player").transform;
		player=target;
		if(onsite){
			rate=Random.Range(1.4f,1.6f);
			InvokeRepeating("fire",rate,rate);
			enabledd=true;
			InvokeRepeating("nupd",1,1);
		}
		}

		void OnSpawned(){
			
			// Uses the current rate, which is 5 seconds unless Start has set a random on-site
			// rate.
			InvokeRepeating("fire",rate,rate);
			InvokeRepeating("nupd",1,1);
			enabledd=true;
		}
		
		void OnDespawned(){
			CancelInvoke("fire");
			enabledd=false;
			CancelInvoke("nupd");
		}
		void Awake(){
			Invoke("Start",.05f);
		}
		void fire(){


			if(!enabledd || myMan.gameOver || target==null){return;}

			if(onsite){
				if(!myMan.inMBase){return;}
			}
		// Lead is in seconds. A target moving at 10 units/s with a lead of 0.5 is aimed at 5 units
		// ahead of its position.
		lead=Random.Range(0f,.75f);
			if(!myMan.isDecoy){
			transform.LookAt(target.position+(target.GetComponent<Rigidbody>().velocity*lead));	
			}
		if(onsite){
		    bu=carpool.Spawn(bullpre,transform.GetChild(0).position+(Vector3.up*-.6f),transform.rotation);

		}else{
			bu=carpool.Spawn(bullpre,transform.GetChild(0).position+(Vector3.up*.6f),transform.rotation);
		}
			bu.GetComponent<Rigidbody>().AddForce(25000f*(transform.TransformDirection(0,0,1)));
			bu.tag="bullet2";
			bu.GetComponent<bulletsc>().ig=transform.root;
			if(!myMan.isDecoy){
				parpool.Spawn(rect2,((target.position+Vector3.up*.3f)+(target.GetComponent<Rigidbody>().velocity*lead)),Quaternion.identity);
			}else{
				parpool.Spawn(rect2,((target.position+Vector3.up*.3f)),Quaternion.identity);
			}
		}
		
		void setT(){

			if(myMan.isDecoy){
				target=GameObject.FindGameObjectWithTag("Decoy").transform;
			}else{
			target=player;
			}
		}

		void nupd(){

			if(myMan.isDecoy){
				// This only switches to the decoy. The turret returns to the player through setT
				// once target is null.
				target=GameObject.FindGameObjectWithTag("Decoy").transform;
			}
		}
		
		void Update () {
            if(myMan.gameOver || !enabledd){return;}

		if(target!=null){
		transform.LookAt(target.position);
		}else{
			setT();				
		}
		}
	}
}

/*
 * Drives a pooled projectile from the "Cars" pool, with effects drawn from the "Particles" pool.
 * When it is spawned, its collider becomes a trigger, a despawn is scheduled for five seconds
 * later, a missile sound plays, and it starts turning to face its velocity every quarter second.
 * When its trigger touches a valid solid collider, the collider switches to solid. A later
 * collision then spawns one explosion with a sound and returns the projectile to the pool.
 * OnDespawned clears the trigger state, the rotation and the motion so the instance can be reused.
 */
using PathologicalGames;
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car
{
    public class bulletsc : MonoBehaviour {

              public Transform par;
        public Transform ig;



        SpawnPool particlepool;
        bool didSta= false;

        Transform parExplo1;
        Transform parExplo2;

        SpawnPool carpool;
        void Start () {
            // Awake also invokes Start after 0.05 s and Unity calls Start on its own, so this flag
            // makes the pool and component lookups run once.
            if(didSta) return;
particlepool=PoolManager.Pools["Particles"];
parExplo1=particlepool.prefabs["CFX2_WWExplosion NoTrail"];
 parExplo2=particlepool.prefabs["CFXM4 SmokePuff"];
 didSta=true;
            carpool=PoolManager.Pools["Cars"];
            mycol=GetComponent<SphereCollider>();
            myMan=FindObjectOfType<managerSc>();


        }

        managerSc myMan;
        Transform explosion;


        float mag;
        Vector3 newvel;

        SphereCollider mycol;


        void Awake () {
            Invoke("Start",0.05f);
            myCar= GameObject.FindGameObjectWithTag("Player").transform;
        }

        bool doonce=true;
        void  OnCollisionEnter(Collision a) {

            // The flag is cleared on the first contact and set again in OnSpawned, so each spawn
            // makes at most one explosion even if several contacts arrive.
            if(!doonce)return;
            doonce=false;

            explosion=particlepool.Spawn( parExplo1,transform.position, Quaternion.identity);
            SoundManager.PlaySFX(explosion.gameObject, SoundManager.LoadFromGroup("explo"));

            carpool.Despawn(transform);//send back to pool





        }
        Transform mySm;



        float initTime=100000000;
        bool despon=true;








        void OnSpawned () {
            	 doonce=true;
            despon=true;
 mycol.isTrigger=true;
 // The timed despawn limits the lifetime to five seconds when nothing is hit.
 carpool.Despawn(transform,5);
            Invoke("delool",0.25f);
            SoundManager.PlaySFX(this.gameObject, SoundManager.LoadFromGroup("missile"));
            initTime=Time.time;




        }

        void delool()
        {

            // The projectile is aimed along its Rigidbody velocity and the call reschedules
            // itself, so the heading follows the path until OnDespawned cancels it.
            transform.rotation=Quaternion.LookRotation(GetComponent<Rigidbody>().velocity);
            Invoke("delool",0.25f);



        }
        void  rr() {
    		mycol.isTrigger=false;



    
    
    
    
        }
        Transform myCar;
        void  OnDespawned() {
            										// This restores the spawn state: a trigger collider,
            										// identity rotation and zero linear and angular
            										// velocity, so a reused instance keeps no old
            										// motion.
            										mycol.isTrigger = true;
            								transform.rotation=Quaternion.identity;
            CancelInvoke("delool");
                              GetComponent<Rigidbody>().velocity=Vector3.zero;

GetComponent<Rigidbody>().angularVelocity=Vector3.zero;    
    
    
    
    
        }


        void  OnTriggerEnter (Collider col) {
            // Other triggers, anything under ig's root and objects with the same tag as this one
            // are ignored.
            if(col.isTrigger||col.transform.root==ig||col.CompareTag(tag))return;
if(col.transform.root.CompareTag("Player"))
{
    // A player is skipped when this projectile is tagged "bullet" or when the manager's isGhost
    // flag is set.
    if(CompareTag("bullet") || myMan.isGhost)return;



}

   				// The collider turns solid, so the next physical contact can reach
   				// OnCollisionEnter and explode.
   				mycol.isTrigger = false;

    
    
        }
    }
}

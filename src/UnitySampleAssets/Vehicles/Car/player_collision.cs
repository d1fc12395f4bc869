/*
 * Runs a pooled car's crash sequence. A qualifying collision spawns an explosion effect, then,
 * after short delays, marks the car dead and pushes it with an explosion force. Later a poison
 * cloud appears, zombies spawn where the car was, and the car is returned to the "Cars" pool.
 * Start caches the pools and prefabs, OnSpawned and OnDespawned reset flags and cancel timers, and
 * doOnce limits each spawn to one crash. Crashes also report mission progress to menuman according
 * to its misslev, and slowmo and fastmo step Time.timeScale down and back up on chained Invoke
 * timers.
 */
using UnityEngine;
using PathologicalGames;

namespace UnitySampleAssets.Vehicles.Car
{
    public class player_collision : MonoBehaviour
    {

        /// <summary>
        /// When true, dier sends a "die" message to this object instead of calling
        /// CarAIControl.die.
        /// </summary>
        bool isP;
        Transform textpre;
        Transform texter;

        SpawnPool otherpool;

        managerSc myMan;
        int numzom;
        bool didSta;
        bool noexp;
        bool stat;
        Transform sand1;
        Transform sand2;
        Transform sand3;
        ParticleSystem fiah;
        /// <summary>
        /// Cleared when a crash sequence starts and set again in OnSpawned, so each spawn runs at
        /// most one crash sequence.
        /// </summary>
        bool doOnce = true;

        /// <summary>
        /// Chooses the zombie prefab in dozom: 1, 2 and 3 pick zom1, zom2 and zom3. Any other value
        /// spawns nothing, but zombieSpawned is still incremented for each loop pass.
        /// </summary>
        public int lev = 1;

        SpawnPool sandpool;
        SpawnPool particlepool;
        SpawnPool carpool;
        SpawnPool zompool;

        Transform carAIpre;
        Transform parPoison;
        Transform sandY;
        Transform parExplo1;
        Transform zom1;
        Transform zom2;
        Transform zom3;

        bool diddes;
        AudioSource myAU;
        public bool inSand;
        Vector3 sandpos;
        string colt;
        public bool isDead;
        Transform pois;
        Vector3 tempois;

        float prez;
        Vector3 zompos;

        bool fence1;
        bool fence2;

        CarAIControl aicont;

        menuman mmm;
        ParticleSystem mybf;
        int crashv;
        bool modes;
        int ntt;
        bool isTo;
        string nameOCE;
        Transform otherOCE;
        bool isTank;
        Vector3 v1 = new Vector3();
        Vector3 v2 = new Vector3();
        void Awake()
        {
            myAU = GetComponent<AudioSource>();
            // Unity also calls Start on its own, so it may run twice; the didSta guard lets only
            // the first run do the caching.
            Invoke("Start", 0.05f);
            // Tank cars ignore most hits that do not come from cars or bullets (see
            // OnCollisionEnter).
            if(name.StartsWith("CarAI3"))
            {
                isTank = true;
            }
        }
        void Start()
        {
            if (didSta)
            {
                return;
            }
            didSta = true;
            mmm = GameObject.FindObjectOfType<menuman>();
            // This is the second child of the "burning" child. Its emission is switched on in dier
            // and off in OnDespawned.
            mybf = transform.FindChild("burning").GetChild(1).GetComponent<ParticleSystem>();
            myMan = GameObject.FindObjectOfType<managerSc>();
            aicont = GetComponent<CarAIControl>();
            sandpool = PathologicalGames.PoolManager.Pools["Sand"];
            carpool = PathologicalGames.PoolManager.Pools["Cars"];
            particlepool = PathologicalGames.PoolManager.Pools["Particles"];
            otherpool = PathologicalGames.PoolManager.Pools["Other"];
            zompool = PathologicalGames.PoolManager.Pools["Zombies"];

            sand1 = sandpool.prefabs["sander"];
            sand2 = sandpool.prefabs["sander 1"];
            sand3 = sandpool.prefabs["sander 2"];
            carAIpre = carpool.prefabs["CarAI"];
            parPoison = particlepool.prefabs["CFX2_PoisonCloud"];
            parExplo1 = particlepool.prefabs["CFX2_WWExplosion NoTrail"];
            textpre = otherpool.prefabs["Text"];
            zom1 = zompool.prefabs["SimpleZombies_Police_Green"]; 
            zom2 = zompool.prefabs["SimpleZombies_RiotCop_Green"]; 
            zom3 = zompool.prefabs["SimpleZombies_Nazi_Green"]; 
        }
        void checksp()
        {
        }

        void Update()
        {
            // candeb is set by explo and cleared on spawn and despawn. While it is set, speed is
            // capped at 150 with the direction kept, so a velocity of (300,0,0) becomes (150,0,0).
            if (candeb)
            {
                if (GetComponent<Rigidbody>().velocity.magnitude > 150)
                {
                    GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized*150;
                }
            }
        }
        void OnDespawned()
        {
            isDead = true;
            diddes = true;
            // Pending timers are cancelled so a pooled instance does not keep spawning zombies or
            // despawn itself again while it sits in the pool.
            CancelInvoke("sanderd");
            CancelInvoke("checksp");
            candeb = false;
            mybf.enableEmission = false;
            CancelInvoke("dozom");
            CancelInvoke("prezom");
            if (myAU)
            {
                myAU.Stop();
            }
        }
        void OnSpawned()
        {
            isDead = false;
            candeb = false;
            diddes = false;
            
            // Both repeating timers start after 1 s, at 0.25 s and 1 s intervals.
            InvokeRepeating("sanderd", 1f, 0.25f);
            InvokeRepeating("checksp", 1f, 1f);
            // Re-arms crash handling for the new life of this pooled instance.
            doOnce = true;
            // The volume is refreshed from the SFX setting on every spawn.
            myAU.volume = SoundManager.GetVolumeSFX();
            if (myAU.isActiveAndEnabled)
            {
                myAU.Play();
            }
        }
        void sanderd()
        {

        }
        void sanderd2()
        {
        }
        void prezom()
        {
            // The poison cloud appears at the car, is lowered to a height of 0.5, and dozom
            // follows 1 s later.
            pois = particlepool.Spawn(parPoison, transform.position, transform.rotation);
            Invoke("dozom", 1f);
            tempois = pois.position;
            tempois.y = 0.5f;
            pois.position = tempois;
        }

        void dozom()
        {
            // The upper bound is zombienum/4 + 1, then scaled by 1.2. For example, zombienum 8
            // gives a random value in [0,3], which becomes [0,3.6] and rounds to 0 to 4 zombies.
            prez = Random.Range(0f, myMan.zombienum / 2f / 2f + 1f) * 1.2f;
            numzom = (int)Mathf.Round(prez);
            // Tutorial steps before 8 spawn no zombies.
            if (myMan.isTut && myMan.mmm.tutMan.currTut < 8)
            {
                numzom = 0;
            }
            for (int z = 0; z < numzom; z++)
            {
                // Each zombie is placed at ground level within ±2 units of the car on x and z.
                zompos.x = transform.position.x + Random.Range(-2f, 2f);
                zompos.y = 0;
                zompos.z = transform.position.z + Random.Range(-2f, 2f);
                if (lev == 1)
                {
                    zompool.Spawn(zom1, zompos, Quaternion.identity);
                }
                if (lev == 2)
                {
                    zompool.Spawn(zom2, zompos, Quaternion.identity);
                }
                if (lev == 3)
                {
                    zompool.Spawn(zom3, zompos, Quaternion.identity);
                } 
                myMan.zombieSpawned++;
            }
            // diddes is set by OnDespawned, so an instance already back in the pool is not
            // despawned a second time.
            if (!diddes)
            {
                carpool.Despawn(transform);
            }
        }
        void explo()
        {
            if (noexp)
            {
                return;
            }
            // Turns on the speed cap in Update.
            candeb = true;
            // Each branch applies the same acceleration-mode explosion force of 500 × timeScale at
            // the car's own position, with radius 1 and upward modifier 1. The push is therefore
            // weaker while time is slowed.
            if (myMan.isRock && otherOCE.CompareTag("Player"))
            {
                GetComponent<Rigidbody>().AddExplosionForce(500 * Time.timeScale, transform.position, 1f, 1, ForceMode.Acceleration);
            }
            else if (!isTo)
            {
                GetComponent<Rigidbody>().AddExplosionForce(500 * Time.timeScale, transform.position, 1f, 1, ForceMode.Acceleration);
            }
            else
            {
                GetComponent<Rigidbody>().AddExplosionForce(500 * Time.timeScale, transform.position, 1f, 1, ForceMode.Acceleration);
                
            }
            // Plays at half the SFX volume with a random pitch between 0.8 and 1.2.
            SoundManager.PlaySFX("exp2", false, 0f, SoundManager.GetVolumeSFX() * 0.5f, Random.Range(0.8f, 1.2f), transform.position);
        }

        void dier()
        {
            isDead = true;
            // currdead counts wrecks through managerSc. Mission 1 finishes once it reaches 5, if
            // that mission is not already done.
            myMan.currdead++;

            if(myMan.isTut)
            {
                // In the tutorial, child objects tagged "aura" are removed. Destroy is deferred to
                // the end of the frame, so the child indices stay valid during the loop.
                for(int t = 0; t<transform.childCount; t++)
                {
                    if(transform.GetChild(t).tag=="aura")
                    {
                        Destroy(transform.GetChild(t).gameObject);
                    }
                }
            }
            if (mmm.misslev == 1 && !mmm.missdo1 && myMan.currdead >= 5)
            {
                mmm.finmiss(0);
            }

            if (isP)
            {
                transform.SendMessage("die");
            }
            else
            {
                aicont.die();
            }

            mybf.enableEmission = true;
        }
        void slowmo()
        {
            // Each step cuts timeScale by a fifth (1 → 0.8 → 0.64) and keeps fixedDeltaTime at
            // timeScale/50, so physics steps shrink with time. Steps repeat until timeScale falls
            // to 0.005 or below, then fastmo is scheduled while ntt < 2. Setting modes stops the
            // chain.
            Time.timeScale -= Time.timeScale / 5f;
            Time.fixedDeltaTime = Time.timeScale / 50f;
            if (!modes)
            {
                if (Time.timeScale > 0.005f)
                {
                    Invoke("slowmo", .1f * Time.timeScale);
                }
                else if (ntt < 2)
                {
                    Invoke("fastmo", 2f * Time.timeScale);
                }
            }
        }
        void fastmo()
        {
            // ntt counts fastmo steps. Once two have run, a bottomed-out slowmo no longer
            // schedules fastmo.
            ntt++;
            // Each step raises timeScale by half (0.5 → 0.75 → 1.125). When it reaches 1 or more,
            // slowmo is started again.
            Time.timeScale += Time.timeScale / 2f;
            Time.fixedDeltaTime = Time.timeScale / 50f;
            if (!modes)
            {
                if (Time.timeScale < 1f)
                {
                    Invoke("fastmo", .1f * Time.timeScale);
                }
                else
                {
                    Invoke("slowmo", .1f * Time.timeScale);
                }
            }
        }
        void OnCollisionEnter(Collision collision)
        {
            otherOCE = collision.collider.transform;
            nameOCE = otherOCE.name;

            // Ignore the hit if this spawn has already crashed. Also ignore it if the other object
            // has a Rigidbody, is named CarAI…, and the relative speed is below 0.5, which is a
            // gentle bump between cars. The && terms bind before ||.
            if (!doOnce || otherOCE.GetComponent<Rigidbody>() && nameOCE.StartsWith("CarAI") && collision.relativeVelocity.magnitude < 0.5f)
            {
                return;
            }
            // Tanks react only to another CarAI3, to anything whose root name starts with "Car",
            // or to objects tagged "bullet" or "bullet2".
            if(isTank && !nameOCE.StartsWith("CarAI3") && !otherOCE.root.name.StartsWith("Car") && !otherOCE.CompareTag("bullet") && !otherOCE.CompareTag("bullet2"))
            {
                return;
            }
            // "juggle" objects only play a hit sound and never start a crash.
            if(otherOCE.CompareTag("juggle"))
            {
                SoundManager.PlaySFX(otherOCE.gameObject, SoundManager.LoadFromGroup("hit"), false);
                return;
            }
            // A passable fence only sets fence1. A NOPASS fence starts a crash with noexp set, so
            // explo applies no force and plays no sound.
            if (nameOCE.StartsWith("fence"))
            {
                if (!otherOCE.parent.GetComponent<fenceparsc>().NOPASS)
                {
                    if (!fence1)
                    {
                        fence1 = true;
                    }
                }
                else
                {
                    noexp = true;
                    GetComponent<Rigidbody>().isKinematic = false;
                    particlepool.Spawn(parExplo1, transform.position + Vector3.up * 2, Quaternion.identity);
                    Invoke("dier", .025f);
                    Invoke("explo", .05f);
                    doOnce = false;
                    
                    // Poison cloud and zombies follow 3.5 s after the crash.
                    Invoke("prezom", 3.5f);
                    
                }
            }

            else if (nameOCE !="Floor" && !nameOCE.StartsWith("Wheel"))
            {
                // Any object other than "Floor" or a Wheel… starts a normal crash, and explo is
                // allowed to run.
                noexp = false;
                doOnce = false;
                Invoke("prezom", 3.5f);
                if (otherOCE.CompareTag("Tornado"))
                {
                    isTo = true;
                }
                // Being hit by a bullet triggers info message 3.
                if (otherOCE.CompareTag("bullet"))
                {
                    mmm.doinfo(3);
                }
                // Mission checks by misslev: 6 finishes on hitting a car whose first 7 name
                // characters differ from this car's, and 10 finishes on hitting a car while the
                // manager's isJello flag is set. 11 counts bullet hits in carturr, 15 finishes
                // mission slot 1 on a "bullet2" hit, and 16 finishes when one CarAI3 hits another.
                if (mmm.misslev == 6)
                {
                    if (nameOCE.StartsWith("Car") && nameOCE.Substring(0, 7) != name.Substring(0, 7) && !mmm.missdo1)
                    {
                        mmm.finmiss(0);
                    }
                }
                else if (mmm.misslev == 10)
                {
                    if (nameOCE.StartsWith("Car") && myMan.isJello && !mmm.missdo1)
                    {
                        mmm.finmiss(0);
                    }
                }           
                else if (mmm.misslev == 11)
                {
                    if (otherOCE.CompareTag("bullet"))
                    {
                        myMan.carturr++;
                    }
                }   
                else if (mmm.misslev == 15)
                {
                    if (otherOCE.CompareTag("bullet2") && !mmm.missdo2)
                    {
                        mmm.finmiss(1);
                    }
                }
                else if (mmm.misslev == 16)
                {
                    if (nameOCE.StartsWith("CarAI3") && name.StartsWith("CarAI3") && !mmm.missdo1)
                    {
                        mmm.finmiss(0);
                    }
                }

                // The body is made non-kinematic so explo's force can move it. The explosion
                // effect spawns 2 units above the car, dier runs 0.025 s later and explo runs at
                // 0.05 s.
                GetComponent<Rigidbody>().isKinematic = false;
                particlepool.Spawn(parExplo1, transform.position + Vector3.up * 2, Quaternion.identity);
                
                Invoke("dier", .025f);
                Invoke("explo", .05f);
                
            }
        }
        /// <summary>
        /// Enables the speed cap in Update. It is set by explo and cleared in OnSpawned and
        /// OnDespawned.
        /// </summary>
        bool candeb;
    }
}

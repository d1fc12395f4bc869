/*
 * Turns the car's trigger contacts into gameplay events: sand slowdown with dust and gravel sound,
 * close-call, shortcut and undercall rewards, and entering or leaving a base zone. Start caches
 * scene objects and pool prefabs, and schedules the repeating checks that the trigger callbacks
 * depend on. OnTriggerEnter and OnTriggerStay set the sand state that sanderd reads to spawn dust.
 * The exit and enter handlers also update the shared managerSc counters, tutorial progress and
 * mission completion in menuman. The t2 flag splits instances into two roles: when it is set, only
 * the undercall check runs.
 */
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;
using PathologicalGames;

namespace UnitySampleAssets.Vehicles.Car
{
public class playertrigger : MonoBehaviour
{
	private bool isP;
	private Transform textpre, texter;
	private SpawnPool otherpool;
	private managerSc myMan;
	private bool stat;
	private Transform sand1, sand2, sand3;
	private ParticleSystem fiah;
	private SpawnPool sandpool, particlepool, carpool;
	private Transform carAIpre, parPoison,sandY, parExplo1;
	private menuman mmm;
	/// <summary>
	/// inSand is set on entering or staying in any "Sand"-prefixed trigger and cleared on exit.
	/// While it is true, sanderd spawns dust.
	/// </summary>
	public bool inSand,t2;
	private CarController CACO;
	private Vector3 sandpos;
	public bool cond;
	private FollowTarget myFollow;
	private int missv;
	private string colt;
	/// <summary>
	/// Each flag records contact with one sand type. Mission 14 completes once all three are true
	/// together.
	/// </summary>
	public bool s1,s2,s3;
	private bool isTut;
	private AudioSource AS1,AS2,AS3;
	private bool fence1, fence2;
	private CarAIControl aicont;
	private int flipc;
	private Quaternion prevAngles1, prevAngles2;
	public float diffAngles;
	private bool modes;
	private int ntt;
	private Transform deatherV;
	private lightsc myL;
	private string nameOCE;
	private Transform otherOCE;
	private bool did1,did2;
	private bool noexp;
	private Vector3 originalpos;
	/// <summary>
	/// timebase holds the Time.time of the last base entry. Its large initial value keeps the
	/// 60-second check in OnTriggerExit negative until the base has actually been entered.
	/// </summary>
	float timef = 99999;
	float timebase = 999999;
	private bool doOnce = true;

	void Start()
	{
		CACO = FindObjectOfType<CarController> ();
		myFollow = FindObjectOfType<FollowTarget> ();
		if (transform.root.tag == "Player") {
			isP = true;
			// Only the player's car leaves sand trails, checked 20 times a second.
			InvokeRepeating ("sanderd", 0.05f, 0.05f);
		}
		if (!t2) {
			InvokeRepeating ("checksp", 1f, 1f);
		}
			
		myL = FindObjectOfType<lightsc>();
		mmm = FindObjectOfType<menuman>();
		aicont = GetComponent<CarAIControl>();

		sandpool = PoolManager.Pools ["Sand"];
		carpool = PoolManager.Pools ["Cars"];
		particlepool = PoolManager.Pools ["Particles"];
		sand1 = sandpool.prefabs ["sander"];
		sand2 = sandpool.prefabs ["sander 1"];
		sand3 = sandpool.prefabs ["sander 2"];
		carAIpre = carpool.prefabs ["CarAI"];
		parPoison = particlepool.prefabs ["CFX2_PoisonCloud"];
		parExplo1 = particlepool.prefabs ["CFX2_WWExplosion NoTrail"];

		otherpool = PoolManager.Pools ["Other"];
		textpre = otherpool.prefabs ["Text"];
		myMan = FindObjectOfType<managerSc> ();
		isTut = myMan.isTut;
	}

	void checksp()
	{
		if (t2) {
			return;
		}
		if (myMan.gameOver) {
			if (AS1!=null && AS1.isPlaying) {
				AS1.Stop ();
			}
		}
	}

	/// <summary>
	/// Spawns a dust prefab near the car each tick while it is in sand. The offset is up to ±1 on x
	/// and -1 to +2 on z, so consecutive puffs do not stack. The prefab comes from sandY, which the
	/// trigger handlers set to match the sand type.
	/// </summary>
	void sanderd()
	{
		if (t2) {
			return;
		}
		if (inSand) {
			if (doOnce && !myMan.gameOver) {
				sandpos = transform.position;
				sandpos.x += Random.Range (-1f, 1f);
				sandpos.z += Random.Range (-1f, 2f);
				sandpool.Spawn (sandY, sandpos, transform.rotation);
			}

		}
	}
	void sanderd2()
	{

	}

	void checkGO()
	{
		if (myMan.gameOver) {
			if (AS1 != null && AS1.isPlaying) {
				AS1.Stop ();
			}
		}
	}

	void OnTriggerExit(Collider collider) {
		if (t2) {
			return;
		}
		if (collider.tag.StartsWith ("Sand")) {
			inSand = false;
			if (AS1 != null && AS1.isPlaying) {
				AS1.Stop ();
			}
		} else if (collider.CompareTag ("Dangerous") && collider.isTrigger || collider.CompareTag ("bullet2")) {
			if (myMan.gameOver || myMan.isRock || myMan.isGhost || cond) {
				return;
			}
			// The reward grows with the hazard, checked in this order: 500 by default, 1000 for
			// AI2 names, 1500 for AI3, 2000 for bullet names. A name containing both AI2 and
			// bullet gets 1000.
			missv = 500;
			if (collider.name.Contains ("AI2")) {
				missv = 1000;
			} else if (collider.name.Contains ("AI3")) {
				missv = 1500;
			} else if(collider.name.Contains("bullet")) {
				missv = 2000;
			}
			texter=otherpool.Spawn (textpre);
			myMan.closecall++;
			texter.GetComponent<textpresc> ().doer ("Close Call! +",missv);
			myFollow.sha();

			if(isTut){
				if (mmm.tutMan.currTut == 1) {
					mmm.tutMan.ccount++;
                    SoundManager.PlaySFX("Reward 1", false, 0, float.MaxValue, float.MaxValue,Vector3.zero,null,SoundDuckingSetting.DoNotDuck, 0, 1);
					mmm.tutMan.olivz.text = mmm.tutMan.ccount + "/3";
					// Tutorial step 1 ends on the third close call, and step 5 further down on the
					// fifth.
					if (mmm.tutMan.ccount > 2) {
						mmm.tutMan.fin (1);
					}
				} else if (mmm.tutMan.currTut == 4) {
				} else if (mmm.tutMan.currTut == 5) {
					mmm.tutMan.ccount2++;
                    SoundManager.PlaySFX("Reward 1", false, 0, float.MaxValue, float.MaxValue,Vector3.zero,null,SoundDuckingSetting.DoNotDuck, 0, 1);
					mmm.tutMan.olivz.text = mmm.tutMan.ccount2 + "/5";
					if (mmm.tutMan.ccount2 > 4) {
						mmm.tutMan.fin (5);
					}
				}
			}
			if (mmm.misslev == 2 ) {
				if(!mmm.missdo1){
					mmm.finmiss (0);
				}
			} else if (mmm.misslev == 6 && collider.name.StartsWith("CarAI2")) {
				if (!mmm.missdo2) {
					mmm.finmiss (1);
				}
			}

		} else if (collider.CompareTag ("Secret")) {
			if (myMan.gameOver) {
				return;
			}
			if (mmm.misslev == 3 ) {
				if(!mmm.missdo1){
					mmm.finmiss (0);
				}
			}

			missv = 500;
			texter=otherpool.Spawn (textpre);
			texter.GetComponent<textpresc>().doer("Shortcut! +",missv);
            SoundManager.PlaySFX("Reward 4", false, 0, float.MaxValue, float.MaxValue, Vector3.zero, null, SoundDuckingSetting.DoNotDuck, 0, 1);
            myMan.tunnels++;

		} else if (collider.CompareTag ("mbase")) {

			myMan.inMBase = false;
			SoundManager.StopSFXObject (gameObject);
			if(mmm.misslev==13){
				if (!mmm.missdo2) {
					mmm.finmiss (1);
				}

			} else if(mmm.misslev==17){
				if(!mmm.missdo1){
					// For mission 17, leaving the base counts only after more than 60 seconds
					// inside, measured from the timebase stored on entry.
					if (Time.time - timebase>60) {
						mmm.finmiss (0);
					} 
				}
			}
		}
	}

	/// <summary>
	/// s1f, s2f and s3f are scheduled 10 seconds after the car enters a sand type in mission 14, so
	/// each sand's flag expires unless OnTriggerStay re-sets it while the car is still inside.
	/// </summary>
	void s1f()
	{
		s1 = false;
	}

	void s2f()
	{
		s2 = false;
	}

	void s3f()
	{
		s3 = false;
	}

	void OnTriggerStay(Collider col){
		if (t2) {
			return;
		}
	
		colt = col.tag;

		if (colt.StartsWith ("Sand")) {
			inSand = true;
			if (colt == "Sand1") {
				s1 = true;
				sandY = sand1;
			} else if (colt == "Sand2") {
				s2 = true;
				sandY = sand2;
			} else if (colt == "Sand3") {
				s3 = true;
				sandY = sand3;
			}
		}
	}

	void OnTriggerEnter(Collider collider){
		
		colt = collider.tag;
		if (t2) {
			if (colt == "juggle") {
				if (!myMan.gameOver) {
					if (collider.name.StartsWith ("Car")) {
						// Only tall car colliders, with a bounds height above 1, count as an
						// undercall.
						if (collider.bounds.size.y > 1) {
							if (!myMan.isGhost) {
								missv = 1000;
								texter = otherpool.Spawn (textpre);
								myMan.closecall++;
								texter.GetComponent<textpresc> ().doer ("Undercall! +", missv);

								if (isTut) {
									if (mmm.tutMan.currTut == 7) {
										mmm.tutMan.ccount3++;
		                                SoundManager.PlaySFX("Reward 1", false, 0, float.MaxValue, float.MaxValue,Vector3.zero,null,SoundDuckingSetting.DoNotDuck, 0, 1);
										if (mmm.tutMan.ccount3 > 0) {
											mmm.tutMan.fin (7);
										}
									}
								}
								myFollow.sha2 ();
							}
						}
					}
				}
			}
		} else {
			if (colt.StartsWith ("Sand")) {
				inSand = true;
				// Stops the previous gravel loop first, so AS1 only ever holds one playing loop
				// when the car crosses from one sand type into another.
				if (AS1 != null && AS1.isPlaying) {
					AS1.Stop ();
				}
				if (colt == "Sand1") {
                    AS1 = SoundManager.PlaySFXLoop(gameObject, "gravel loop 1", true, float.MaxValue, float.MaxValue, 0, null, SoundDuckingSetting.DoNotDuck, 0, 1);
					s1 = true;
					sandY = sand1;
					if (mmm.misslev == 14) {
						// Cancelling before Invoke restarts the 10-second window on each re-entry
						// instead of letting an earlier timer clear the flag.
						CancelInvoke ("s1f");
						Invoke ("s1f", 10);
					}
				} else if (colt == "Sand2") {
                    AS1 = SoundManager.PlaySFXLoop(gameObject, "gravel loop 3", true, float.MaxValue, float.MaxValue, 0, null, SoundDuckingSetting.DoNotDuck, 0, 1);
					s2 = true;
					sandY = sand2;
					if (mmm.misslev == 14) {
						CancelInvoke ("s2f");
						Invoke ("s2f", 10);
					}
				} else if (colt == "Sand3") {
                    AS1 = SoundManager.PlaySFXLoop(gameObject, "gravel loop 2", true, float.MaxValue, float.MaxValue, 0, null, SoundDuckingSetting.DoNotDuck, 0, 1);
					s3 = true;
					sandY = sand3;
					if (mmm.misslev == 14) {
						CancelInvoke ("s3f");
						Invoke ("s3f", 10);
					}
				}
				if (mmm.misslev == 14) {
					if (s1 && s2 && s3) {
						if (!mmm.missdo2) {
							mmm.finmiss (1);
						}
					}
				}

			} else if (collider.CompareTag ("mbase")) {
			// Entering the base raises heat to at least 6. It never lowers a higher level, and
			// trHeat is only called when the level changes.
			if(myMan.heatlev<6){
				myMan.heatlev = 6;
				myMan.trHeat ();
			}
				myMan.inMBase = true;
                SoundManager.PlaySFXLoop(gameObject, "Space Ship Siren", true, float.MaxValue, float.MaxValue, 0, null, SoundDuckingSetting.DoNotDuck, 0, 1);
				timebase = Time.time;
			}
		}
	}
	void nogho()
	{
		gameObject.layer = 10;
	}

}
}

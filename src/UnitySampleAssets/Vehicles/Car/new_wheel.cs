/*
 * Each wheel of the player car runs this to lay pooled skid trails and award skid points. Start
 * reads the wheel's role from its GameObject name and caches the pools, the car, the managers and
 * the car's smoke. FixedUpdate then decides each physics step whether the wheel is skidding. While
 * it skids, a single trail is parented to the wheel and skidv counts steps. When the skid ends,
 * the trail is left behind and front wheels score skidv as floating text. They also count ultimate
 * skids in managerSc, which mission 5 checks.
 */
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;

namespace UnitySampleAssets.Vehicles.Car
{
    public class new_wheel : MonoBehaviour
    {
		/// <summary>
		/// Skid trail spawned from the "Cars" pool for the current skid; it stays set after being
		/// unparented at the end of a skid.
		/// </summary>
		private Transform trailer;
        /// <summary>
        /// Counts physics steps in the current skid. Only front wheels turn it into points and
        /// reset it to zero.
        /// </summary>
        public int skidv;

        SpawnPool SandPool;
		Transform sander1;
		SpawnPool carpool;
		Transform skidpre;
		SpawnPool otherpool;
		Transform textpre;
		Transform rog;
		Transform texter;
		public bool canSkid=true;

		bool isRight;
		bool isFront;
		managerSc myman;
		CarController myc;
		// Use this for initialization
		void Start () {
			skido = GameObject.Find("skidobj");
			
			carpool=PoolManager.Pools["Cars"];
			skidpre=carpool.prefabs["SkidTrail"];
			mmm=FindObjectOfType<menuman>();
			myman=FindObjectOfType<managerSc>();
			// A wheel whose name ends in "Right" is a right wheel, and one whose name contains
			// "Front" is a front wheel; all other names are treated as left and rear.
			if(name.EndsWith("Right"))
			{
				isRight=true;
			}
			if(name.Contains("Front"))
			{
				isFront=true;
				otherpool=PoolManager.Pools["Other"];
				textpre=otherpool.prefabs["Text"];
				if(isRight)
				{
					texter = otherpool.Spawn(textpre);
					texter.GetComponent<textpresc>().doer("Let's Go!",-100);
				}

				texter = otherpool.Spawn(textpre);


			}
			myc=FindObjectOfType<CarController>();
			// The car's smoke system is shared by all wheels, so any one wheel can switch its
			// emission on or off.
			PS=myc.transform.FindChild("FX_Smoke").GetComponent<ParticleSystem>();
		}
		
		float ch;
		float prevYaw;

		float delta;
		float yaw;
		int points;
		bool isUlSkid;
		int nskids;
		bool leavingSkidTrail;
		int bonus;
		bool imagskid;
		string mr;

        private menuman mmm;
        private ParticleSystem PS;
        private AudioSource AS;
        private GameObject skido;

        void FixedUpdate()
		{
			// After game over, the skid state is reset on every step and the checks below are
			// skipped, so no new trail is spawned.
			if(myman.gameOver)
			{
				if(AS && AS.isPlaying && skidv>0)
				{
				}
				skidv=0;
				imagskid=false;

				if(canSkid && trailer)
					trailer.parent=null;
				leavingSkidTrail=false;
                PS.enableEmission = false;
				return;
			}
			// Right wheels react to steering below zero and left wheels to steering above zero
			// when not drifting. During a drift, rear wheels always take this branch.
			if((isRight && myc.stee<0f) || (!isRight && myc.stee>0f && !myc.isDrift) || (myc.isDrift && !isFront))
			{
				
				// ch is the change in yaw since this branch last ran, across the 0/360 wrap, so
				// going from 359 to 1 gives 2.
				yaw=transform.rotation.eulerAngles.y;
				// DeltaAngle handles the 0/360 wrap. Because prevYaw only updates here, the first
				// pass after a gap compares against an old angle.
				delta=Mathf.DeltaAngle(yaw,prevYaw);
				ch=Mathf.Abs(delta);
				prevYaw=transform.rotation.eulerAngles.y;
				// Since && binds before ||, this is (turn over 2 degrees per step and not
				// drifting) or (drifting on a rear wheel). A drifting front wheel therefore always
				// falls to the end-of-skid branch.
				if(ch>2f && !myc.isDrift || (myc.isDrift && !isFront))
				{
					if(isFront)
					{
						if(AS==null || !AS.isPlaying)
						{
						  if(skidv>5)
							{
                                
                            }
						}
					}
					else if(myc.isDrift)
					{
                        PS.enableEmission = true;
                        if (AS!=null && !AS.isPlaying)
						{
						}
						
					} 
					else
					{
						
						
					}
					// At the usual 50 steps per second, one second of skidding adds about 50.
					skidv++;

					// leavingSkidTrail makes each skid spawn at most one trail. It is cleared
					// whenever the skid ends.
					if(!leavingSkidTrail)
					{
						if(canSkid)
						{
							trailer=carpool.Spawn(skidpre);
							PS.enableEmission = true;
						}
						else
							imagskid=true;

						if(trailer!=null)
						{
							
							// Parenting at local zero makes the trail follow the wheel.
							// Unparenting it later leaves the finished mark on the ground.
							trailer.parent = transform;
							
							trailer.localPosition = Vector3.zero;
							
						}
						leavingSkidTrail=true;
					}
					
				}
				else if(trailer!=null || imagskid)
				{
					
					imagskid=false;
					if(canSkid)
						trailer.parent=null;
					
					leavingSkidTrail=false;
					if(isFront)
					{
						// Skids of 20 steps or fewer score nothing. From 21 to 49 steps, for
						// example 30, the skid shows +30. From 50 to 69 steps, for example 60, it
						// scores 60*2 = 120.
						if(skidv > 20)
						{
                            if (skidv < 50)
                            {
                                texter = otherpool.Spawn(textpre);
                                texter.GetComponent<textpresc>().doer("Skid! +",skidv);


                            }
                            else if (skidv < 70)
                            {
                                texter = otherpool.Spawn(textpre);
                                points = skidv * 2;
                                texter.GetComponent<textpresc>().doer("Ultimate Skid! +", points);
                            }
                            else
                            {

                                myman.ulskid++;

								// As in the branch below, the check runs after the increment, so
								// mission 5 completes when the third ultimate skid ends.
								if(mmm.misslev==5 && myman.ulskid==3 && !mmm.missdo2)
	                      			 mmm.finmiss(1);

                                // Integer division gives 200 per full 70 steps, so 100 steps give
                                // 1 (+200) and 150 give 2 (+400).
                                nskids = skidv / 70;
                                if (nskids == 1)
                                {
                                    texter = otherpool.Spawn(textpre);
                                    texter.GetComponent<textpresc>().doer("Ultimate Skid! +", 200);
                                }
                                else
                                {
                                    texter = otherpool.Spawn(textpre);
                                    bonus = nskids * 200;
                                    texter.GetComponent<textpresc>().doer("Ultimate Skid! +", bonus);
                                }
                            }
                        }
						if(AS && AS.isPlaying && skidv>0)
						{

						}
                        PS.enableEmission = false;
						skidv=0;
					}
				}
			}
			else
			{
				// This branch only closes a skid when a real trail is attached. A skid counted
				// through imagskid alone keeps its count here.
				if(trailer!=null && leavingSkidTrail)
				{
					trailer.parent=null;
					leavingSkidTrail=false;
					if(isFront)
					{
						if(skidv > 20)
						{
							if(skidv<50)
							{
								texter = otherpool.Spawn(textpre);
								texter.GetComponent<textpresc>().doer("Skid! +",skidv);
								
								
							}
							else if(skidv<70)
							{
								texter = otherpool.Spawn(textpre);
								points=skidv*2;
								texter.GetComponent<textpresc>().doer("Major Skid! +",points);
							}
							else
							{
								nskids=skidv / 70;
								if(nskids==1)
								{
									texter = otherpool.Spawn(textpre);
									texter.GetComponent<textpresc>().doer("Ultimate Skid! +",200);
								}
								else
								{
									texter = otherpool.Spawn(textpre);
									bonus=nskids*200;
									texter.GetComponent<textpresc>().doer("Ultimate Skid! +",bonus);
								}
								myman.ulskid++;

								if(mmm.misslev==5 && myman.ulskid==3 && !mmm.missdo2)
                      			 mmm.finmiss(1);
							}
						}
						if(AS && AS.isPlaying && skidv>0)
						{
							
						}
                        PS.enableEmission = false;
                        skidv=0;
					}
				}
			}
			
			
			
		}
    }
}

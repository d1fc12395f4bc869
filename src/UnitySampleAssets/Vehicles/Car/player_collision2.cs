/*
 * Handles a car's physical contacts. It pops up bonus text for near misses, juggles and shortcuts,
 * unlocks fences and advances levels and missions on fence hits, and turns lethal hits into either
 * a respawn that spends a life or a game-over sequence. Both death paths, deathmechanism and
 * deathmechanism2, break the car's flag off as a loose physics prop. They then start the
 * slowmo/fastmo time-scale cycle and schedule dier and explo through Invoke. That cycle passes its
 * progress through ntt and modes, and sm1 and docam1 add random camera swings. Start must run
 * first, because it caches the pools, prefabs, managers and cube mesh that every other method
 * uses.
 */
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace UnitySampleAssets.Vehicles.Car
{
	public class player_collision2 : MonoBehaviour
	{

		bool isP;
		Transform textpre; Transform texter;
		SpawnPool otherpool;
		managerSc myMan;
		playertrigger pt;
		bool stat;
		ParticleSystem fiah;
		/// <summary>
		/// While true, OnCollisionEnter reacts to hits. Both game-over paths clear it, and
		/// OnSpawned sets it again when the pool reuses this car.
		/// </summary>
		public bool doOnce=true;
		SpawnPool sandpool;
		SpawnPool particlepool;
		SpawnPool carpool;
		Transform carAIpre;
		Transform parPoison;
		Transform sandY;
		Transform parExplo1;	    Transform parExplo2;
		Transform juggler;	 
		Transform juggler2;
		Transform sand1;	    Transform sand2;	    Transform sand3;
		/// <summary>
		/// Set while the car sits despawned in the pool, so the delayed dozom does not despawn it a
		/// second time.
		/// </summary>
		bool diddes;
		public bool inSand;
		Vector3 sandpos;
		bool isTo;
		/// <summary>
		/// Holds the Time.time of the last harmless wall contact, as set in OnCollisionEnter.
		/// </summary>
		public float timeWALL=999999f;
		int missv;
		string colt;
		bool fence1; bool fence2;
		Vector3 expfo;
		menuman mymen;
		CarAIControl aicont;
		int flipc;
		Quaternion prevAngles1;
		Quaternion prevAngles2;
		public float diffAngles;
		bool modes;
		/// <summary>
		/// Step counter for the slowmo/fastmo cycle: 0 sends the first slow-down to sm1, and higher
		/// values count the alternations until the cycle ends.
		/// </summary>
		int ntt;
		/// <summary>
		/// deatherV is the transform whose rotation calcflips tracks: the car itself in
		/// deathmechanism2, or the object it hit in deathmechanism.
		/// </summary>
		Transform deatherV;	    lightsc myL;
		string nameOCE;
		Transform otherOCE;
		public bool did1;		    public bool did2; bool killed;
		
		CameraFilterPack_FX_Glitch1 myGG;
		
		GameObject WALL;

		Vector3 Rv3;
		void Start ()
		{		
			// The position poll starts 0.5 s in and repeats every 0.5 s until the component is
			// disabled or CancelInvoke is called.
			InvokeRepeating ("checkpos", .5f, 0.5f);
			timeWALL=Time.time;	
		    myGG = Camera.main.GetComponent<CameraFilterPack_FX_Glitch1> ();	
		    pt=GameObject.FindObjectOfType<playertrigger> ();
		    GameObject cube;
		    // A temporary primitive cube is created only to borrow its mesh for the flag that
		    // breaks off on death; the cube itself is destroyed at once.
		    cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
		    cmesh=cube.GetComponent<MeshFilter> ().mesh;
		    Object.Destroy (cube);
		    mymen = GameObject.FindObjectOfType<menuman> ();
			
			if (tag == "Player") {
				isP=true;
			}
		    myL = GameObject.FindObjectOfType<lightsc> ();
		    aicont=GetComponent<CarAIControl>();

			// Pools and prefabs are looked up by exact name, so renaming one in the scene breaks
			// these lookups.
			sandpool=PoolManager.Pools["Sand"];
			carpool=PoolManager.Pools["Cars"];
			particlepool=PoolManager.Pools["Particles"];
	
			
			sand1=sandpool.prefabs["sander"];
			sand2=sandpool.prefabs["sander 1"];
			sand3=sandpool.prefabs["sander 2"];	
			
			carAIpre=carpool.prefabs["CarAI"];
			parPoison=particlepool.prefabs["CFX2_PoisonCloud"];
			parExplo1=particlepool.prefabs["Big Bang"];
			parExplo2=particlepool.prefabs["CFXM4 SmokePuff"];
			juggler=particlepool.prefabs["jugglehitsp"];
			otherpool=PoolManager.Pools["Other"];
			textpre=otherpool.prefabs["Text"];
		    myMan = GameObject.FindObjectOfType<managerSc> ();


		}
		void checksp () {
			// Below 10 units/s the car counts as stopped, which also ends the sand trail.
			if (GetComponent<Rigidbody>().velocity.magnitude<10) {
				inSand=false;
				stat=true;
			} else {
				stat=false;
			}
		}

		void OnDespawned () {
			diddes=true;
			// The pool reuses this object, so pending sand and speed checks are cancelled to keep
			// them from running on a despawned car.
			CancelInvoke("sanderd");
			CancelInvoke ("checksp");
			transform.FindChild ("burning").gameObject.SetActive (false);
		}

		void OnSpawned () {
			diddes=false;		
			doOnce=true;
		}

		void sanderd () {
			if (inSand && doOnce) {
			// The sand prefab lands slightly off the car's position: up to 1 unit either side on
			// x, and from 1 behind to 2 ahead on z.
			sandpos=transform.position;
			sandpos.x+=Random.Range(-1f,1f);
			sandpos.z+=Random.Range(-1f,2f);			
				sandpool.Spawn(sandY,sandpos,transform.rotation);
			}
		}
		void sanderd2 () {
			
		}

		void nOnTriggerExit (Collider collider) {
			if (collider.tag=="Sand") {
			inSand=false;
			}


			if (collider.tag=="Dangerous") {
				missv=500;
				texter=otherpool.Spawn(textpre);
				texter.GetComponent<textpresc>().doer("Close Call! +",missv);
			}

			if (collider.tag=="Secret") {
				// The fifth character of the trigger's name must be a digit, otherwise int.Parse
				// throws. For example, a digit 3 there gives 3*250 = 750.
				missv=int.Parse(collider.name.Substring(4,1))*250;
				texter=otherpool.Spawn(textpre);
				texter.GetComponent<textpresc>().doer("Shortcut! +",missv);
			}
		}

		void nOnTriggerEnter (Collider collider) {
			colt=collider.tag;		
			if (colt.StartsWith("Sand")) {
				inSand=true;
				if (colt=="Sand1") {
					// Each of the Sand1–Sand3 tags picks the sand prefab that sanderd will spawn.
					sandY=sand1;
				}
				if (colt=="Sand2") {
					sandY=sand2;
				}
				if (colt=="Sand3") {
					sandY=sand3;
				}
			}
		}
		void prezom () {
			particlepool.Spawn(parPoison,transform.position,transform.rotation);
			Invoke("dozom",1f);
		}
		void dozom () {
			if (!diddes) {
			// The diddes check stops a despawn if the pool already took the car back during the
			// one-second delay.
			carpool.Despawn(transform);
			}
		}
		bool noexp;
		void explo () {
			if (noexp) {
				return;
			}
			Camera.main.GetComponent<GlitchEffect> ().enabled = false;
			// y is always 10 to 50, so the push always has an upward part. The direction is
			// normalized and then scaled by a random whole number from 10 to 49 and by the current
			// time scale.
			expfo.x=Random.Range(-100f,100f);	
			expfo.y=Random.Range(10f,50f);		
			expfo.z=Random.Range(-100f,100f);	
			expfo=Random.Range(10,50)*expfo.normalized*Time.timeScale;
			
			GetComponent<Rigidbody>().AddExplosionForce(2500f*Time.timeScale,transform.position,1f);
			// The impulse hits up to 3 units ahead of or behind the car's centre along world z,
			// which adds spin on top of the explicit torque.
			GetComponent<Rigidbody>().AddForceAtPosition(expfo,transform.position+new Vector3(0,0,Random.Range(-3f,3f)),ForceMode.Impulse);
			GetComponent<Rigidbody>().AddRelativeTorque(new Vector3(10000*Time.timeScale,10000*Time.timeScale,10000*Time.timeScale));



			if (mymen.isTut) {
				mymen.muhRoad.SetActive(true);
				skip ();
			}
			}	
		void dier (){
			mymen.cancelP();
			if (!mymen.isVR) {
				Camera.main.GetComponent<CameraFilterPack_TV_WideScreenHorizontal> ().enabled = true;
			}
			if (GameObject.Find ("replayscreen") != null) {
				GameObject.Find ("replayscreen").GetComponent<RectTransform> ().localPosition = Vector3.up * 90;
			}
			mymen.redrec.SetActive (false);
			if (isP) {
				if (!mymen.isTut) {
				transform.GetComponent<CarController> ().die ();
				}

			} else {
				aicont.die ();
			}
			mymen.die ();
			transform.FindChild ("burning").gameObject.SetActive (true);
						
			// Baselines for calcflips. deatherV must be assigned before this runs, and the callers
			// ensure that by scheduling dier with Invoke and setting deatherV afterwards in the
			// same frame.
			prevAngles1 = transform.rotation;
			prevAngles2 = deatherV.rotation;
			diffAngles = 0;
			flipc = 0;
			InvokeRepeating ("calcflips", 0.1f, 0.1f);
		}
		/// <summary>
		/// Driven by the InvokeRepeating that dier starts, so diffAngles only means something after
		/// a death.
		/// </summary>
		void calcflips () {
			flipc++;
			// Samples every 0.1 s of scaled time and stops after 19 samples. diffAngles sums the
			// mean of how far the car and deatherV turned over that window.
			if (flipc >= 19) {
				CancelInvoke ("calcflips");
			}
			diffAngles += (Quaternion.Angle (transform.rotation, prevAngles1) + Quaternion.Angle (deatherV.rotation, prevAngles2)) / 2;
			prevAngles1 = transform.rotation;
			prevAngles2 = deatherV.rotation;
		}


		public void skip2 () {
			CancelInvoke ("slowmo");
			CancelInvoke ("fastmo");
			CancelInvoke ("sm1");
			mymen.cancelP ();
			Time.timeScale = 1;
			// Keeps fixedDeltaTime at timeScale/50 so physics steps 50 times per game second; at
			// scale 1 this is 0.02.
			Time.fixedDeltaTime = Time.timeScale / 50;
			myMan.CancelInvoke ("myover");
			// DOKill(false) stops the camera tweens where they are instead of jumping them to
			// their end values.
			Camera.main.DOKill (false);
		}
		public void skip () {
			CancelInvoke ("slowmo");
			CancelInvoke ("fastmo");
			CancelInvoke ("sm1");
			mymen.cancelP ();
			Time.timeScale = 1;
			Time.fixedDeltaTime = Time.timeScale / 50;
			myMan.CancelInvoke ("myover");
			// Unlike skip2, the scheduled myover is not just cancelled here but called at once.
			myMan.myover ();
			Camera.main.DOKill (false);
		}


	    public void sm1 () {

			docam1 ();
			if (Time.timeScale<1) {
		    sm2();	
			}

	    }

		void sm3 () {

			myMan.takesc ();

		}
	    public void sm2 () {
			ntt = 1;
			// The 0.25 s delay is scaled by the current time scale.
			Invoke ("fastmo", 0.25f * Time.timeScale);
	    }
		void slowmo () {
			
			// Each call removes a fifth of the scale: 1 → 0.8 → 0.64 and so on. About 14 calls
			// bring it from 1 down to about 0.044, the first value at or below 0.05.
			Time.timeScale -= Time.timeScale / 5;
			Time.fixedDeltaTime = Time.timeScale / 50;
		if (!modes) {	
				if (Time.timeScale > 0.05f) {
					Invoke ("slowmo", 0.1f * Time.timeScale);
				} else {
			// With ntt 0 (set by both death paths) the first trough goes to sm1, which sets ntt to
			// 1. Later troughs hand back to fastmo and count up ntt. Past 7 the scale stays pinned
			// at 0.1.
			if (ntt==0) {
				Invoke ("sm1", Time.timeScale);
			} else {
				if (ntt<8) {
					Invoke ("fastmo",1.5f*Time.timeScale);
					docam1();
					ntt++;
				} else {
					Time.timeScale = 0.1f;
					Time.fixedDeltaTime = Time.timeScale / 50;
				}
			}
				}
		}
		}

		void fastmo () {
			
			// Each call multiplies the scale by 1.5. From about 0.044 it takes 8 calls to pass 1,
			// ending near 1.13, so the scale can briefly run above normal.
			Time.timeScale += Time.timeScale/2;			
			
			Time.fixedDeltaTime = Time.timeScale / 50;

			if (!modes) {
				if (Time.timeScale < 1) {
					Invoke ("fastmo", 0.1f * Time.timeScale);
				} else {
					// Traced from a death: fastmo raises ntt 1→2, slowmo 2→3, fastmo 3→4, slowmo
					// 4→5. The next fastmo finds 5, which is not below 4, and restores normal
					// time.
					if (ntt < 4) {
						ntt++;
						Invoke ("slowmo", 0.1f * Time.timeScale);
						docam1 ();
					} else {
						Time.timeScale = 1;
						Time.fixedDeltaTime = 0.02f;
					}
				}
			}
		}
	 	
	    void OnCollisionEnter (Collision collision) {
			
				// Once the game is over, or while this car is mid-death, collisions are ignored.
				if (!doOnce || myMan.gameOver) {
				return;
			}

			otherOCE=collision.collider.transform;	
			nameOCE=otherOCE.name;
	
			if (otherOCE.CompareTag("juggle")) {
				// Random.Range with integers leaves out the upper bound, so the bonus is 7 to 27.
				missv=Random.Range(7,28);
				texter=otherpool.Spawn(textpre);
				texter.GetComponent<textpresc>().doer("Juggle! +",missv);
				particlepool.Spawn(juggler,otherOCE.position,Quaternion.identity);
				myGG.doon();
				SoundManager.PlaySFX(otherOCE.gameObject, SoundManager.LoadFromGroup("hit"));


			} else{
			
	
		    if (nameOCE.StartsWith("fence")) {	
					if (!otherOCE.parent.GetComponent<fenceparsc>().NOPASS) {
						
						SoundManager.PlaySFX(otherOCE.gameObject, SoundManager.LoadFromGroup("hit"));
					

			// The first fence hit on stage 3 opens Fence1 and Fence2 and raises heat to at least
			// 3. If the fence's level is 2, the block below can also run in the same collision.
			if (!did1 && myL.stage==3) {
				GameObject.Find("Fence1").GetComponent<fenceparsc>().unwall();
				GameObject.Find("Fence2").GetComponent<fenceparsc>().unwall();
				if (myMan.heatlev<3) {
					myMan.heatlev=3;
					myMan.trHeat();
				}
				did1=true;
				myL.d1=true;
				myL.D1();
                myMan.curlev = 2;
				mymen.doinfo (1);
				GameObject.FindObjectOfType<pointsc>().mult_base++;
				GameObject.FindObjectOfType<pointsc>().hit (false);
                mymen.nextlev();
				if (mymen.misslev==4&& !mymen.missdo2) {
					mymen.finmiss(1);
				}
				if (mymen.isTut) {
					if (mymen.tutMan.currTut==11) {
						mymen.tutMan.fin(11);
					}
				}
				myL.changeS();
			}
		    // The second unlock raises heat to at least 5, sets level 3 and opens Fence3 and
		    // Fence4. did2 keeps it from repeating.
		    if (!did2 && myL.stage==3 && otherOCE.parent.GetComponent<fenceparsc>().level==2) {
				if (myMan.heatlev < 5) {
					myMan.heatlev=5;
					myMan.trHeat();
				}

				did2=true;
					myL.d2=true;
				myL.D2();
                myMan.curlev = 3;
                GameObject.Find("Fence3").GetComponent<fenceparsc>().unwall();
				GameObject.Find("Fence4").GetComponent<fenceparsc>().unwall();
				mymen.doinfo (2);
				GameObject.FindObjectOfType<pointsc>().mult_base++;
				GameObject.FindObjectOfType<pointsc>().hit (false);
            mymen.nextlev();
			Camera.main.GetComponent<CameraFilterPack_FX_Scan>().enabled=true;
			if (mymen.misslev==4&& !mymen.missdo2) {
					mymen.finmiss(1);
				}
			if (mymen.misslev==12&& !mymen.missdo1) {
					mymen.finmiss(0);
				}
				myL.changeS();
			}
		    if (!fence1) {
				fence1=true;
			}
		
			} else {
				myGG.doon();
				SoundManager.PlaySFX(otherOCE.gameObject, SoundManager.LoadFromGroup("hit"));
			}

		    } 	 else 
			if (nameOCE!="Floor" && !nameOCE.StartsWith("Wheel") && !otherOCE.CompareTag("bullet")) {
				if (!otherOCE.CompareTag("Dangerous")) {
					// The future, peace, rich and dead tags only finish mission 1 when misslev
					// matches. They never kill the car.
					if (otherOCE.CompareTag ("future")) {
						if (mymen.misslev==9&& !mymen.missdo2) {
							mymen.finmiss(1);
						}
					} else if (otherOCE.CompareTag ("peace")) {
						if (mymen.misslev==10&& !mymen.missdo2) {
							mymen.finmiss(1);
						}
					} else if (otherOCE.CompareTag ("rich")) {
						if (mymen.misslev==11&& !mymen.missdo2) {
							mymen.finmiss(1);
						}
					} else if (otherOCE.CompareTag ("dead")) {
						if (mymen.misslev==12 && !mymen.missdo2) {
							mymen.finmiss(1);
						}
					} else if (otherOCE.CompareTag("bullet2")) {
						noexp=false;
						deathmechanism();
				} else {
				
				timeWALL=Time.time;
				// Any other solid object is a harmless wall. The early return skips everything
				// after it.
				WALL=otherOCE.gameObject;					
				myGG.doon2();
					return;
				}
				} else {
					// While isRock is set, dangerous hits are only counted instead of killing the
					// car.
					if (otherOCE.CompareTag ("Dangerous") && myMan.isRock) {
						myMan.carshit++;
					}
					else {
						if (otherOCE.CompareTag("Dangerous")) {
							killed=true;
						}
						noexp=false;
						deathmechanism ();

					}
				}
		    }
			}

		
		}
		
		Mesh cmesh;
		public Material flag2;
		Vector3 originalpos;
		public bool isLife;
		Vector3 offset3; Vector3 offset4;
		public void deathmechanism2 () {
			// The flag is the "Cube" child under the car's first child's second child, and it
			// becomes a free rigid body. This path does not check that the child exists, unlike
			// deathmechanism.
			Transform flagg=transform.GetChild(0).GetChild(1).FindChild("Cube");
			flagg.gameObject.AddComponent<Rigidbody>();
			flagg.gameObject.AddComponent<CapsuleCollider>();
			flagg.GetChild(0).GetComponent<Renderer>().material=flag2;
			flagg.GetChild(0).GetComponent<MeshFilter>().mesh=cmesh;
			flagg.GetChild(0).gameObject.AddComponent<BoxCollider>();
			flagg.GetChild(0).gameObject.GetComponent<BoxCollider>().size=new Vector3(1,20,1);
			flagg.GetChild(0).transform.localScale=new Vector3(-15f,0.1f,.8f);
			flagg.parent=null;
			// Random.Range(10,10) with integers returns 10, so the flag always flies up at 10
			// units/s with random sideways speed.
			flagg.GetComponent<Rigidbody>().velocity=new Vector3(Random.Range(-10,10),Random.Range(10,10),Random.Range(-10,10));
						flagg.GetComponent<Rigidbody>().AddTorque(new Vector3(Random.Range(-10,10),Random.Range(10,10),Random.Range(-10,10)));
			// Tagged juggle so that later hits on it go through the juggle branch of
			// OnCollisionEnter.
			flagg.tag="juggle";
			flagg.GetChild(0).tag="juggle";
			// The texture is picked by index, for example ind1 = 3 loads "flags/flags3" from a
			// Resources folder.
			flagg.GetChild(0).GetComponent<Renderer>().material.mainTexture=(Texture)Resources.Load("flags/flags"+mymen.ind1.ToString());
			GetComponent<Rigidbody>().mass=1f;
				myMan.isRock=false;
			doOnce=false;
			if (!mymen.isVR) {
				Camera.main.DOFieldOfView(20,3);
			}
			ntt=0;
			slowmo ();
			GetComponent<Rigidbody>().isKinematic=false;
			particlepool.Spawn(parExplo1,transform.position+Vector3.up*2,Quaternion.identity);
			particlepool.Spawn(parExplo2,transform.position+Vector3.up*2,Quaternion.identity);
			Invoke ("dier",0.025f);
			// Set after the Invoke call on purpose: dier runs later and reads deatherV.
			deatherV=transform;
			Invoke("explo",0.05f);
			myMan.gameOver=true;
			
				}
		void cancelSlow () {
			
		}
		void nogho () {
			gameObject.layer=10;
		}
	    public void deathmechanism () {
			// Smoke stops on every death, both for a respawn and for game over.
			transform.FindChild("FX_Smoke").GetComponent<ParticleSystem>().enableEmission=false;			
			// The flag breaks off only on a final death (isLife off, or this is the last life) and
			// only if it is still attached.
			if (!isLife || myMan.lives==1) {
			if (transform.GetChild(0).GetChild(1).FindChild("Cube")!=null) 
			{
		   Transform flagg=transform.GetChild(0).GetChild(1).FindChild("Cube");
			flagg.gameObject.AddComponent<Rigidbody>();
			flagg.gameObject.AddComponent<CapsuleCollider>();
			flagg.GetChild(0).GetComponent<Renderer>().material=flag2;
			flagg.GetChild(0).GetComponent<MeshFilter>().mesh=cmesh;
			flagg.GetChild(0).gameObject.AddComponent<BoxCollider>();
			flagg.GetChild(0).gameObject.GetComponent<BoxCollider>().size=new Vector3(1,10,1);
			flagg.GetChild(0).transform.localScale=new Vector3(-15f,0.1f,.8f);
			flagg.parent=null;
			flagg.GetComponent<Rigidbody>().velocity=new Vector3(Random.Range(-10,10),Random.Range(10,10),Random.Range(-10,10));
				flagg.GetComponent<Rigidbody>().AddTorque(new Vector3(Random.Range(-10,10),Random.Range(10,10),Random.Range(-10,10)));
			flagg.tag="juggle";
			flagg.GetChild(0).tag="juggle";
			flagg.GetChild(0).GetComponent<Renderer>().material.mainTexture=(Texture)Resources.Load("flags/flags"+mymen.ind1.ToString());	
			}}
			// Example: with lives 1 the flag breaks off, lives drops to 0 and the car respawns.
			// The next death finds lives 0 and takes the game-over branch.
			if (myMan.lives > 0) {
				myMan.gasTank.fillAmount+=0.25f;
			myMan.lives--;
			originalpos = Vector3.zero;
				originalpos.x=-97.6f;originalpos.z=-105.2f;
			transform.position = originalpos;
			transform.rotation = Quaternion.identity;
				// The respawned car sits on layer 17, and nogho moves it to layer 10 after one
				// second.
				gameObject.layer=17;
				Invoke ("nogho",1f);
		    Camera.main.GetComponent<Animator>().Play("zomout", -1, 0f);
		    transform.FindChild("CFXM2_SoulsEscape").GetComponent<ParticleSystem>().Play();
			GetComponent<CarController>().Reset ();

			} else {
				SoundManager.Play(mymen.s7);
				SoundManager.PlaySFX("exp2");

				GetComponent<Rigidbody>().mass=1f;
				myMan.isRock=false;
					doOnce=false;
					if (!mymen.isVR) {
					Camera.main.DOFieldOfView(20,3);
					}
					ntt=0;
					slowmo ();
					particlepool.Spawn(parExplo1,transform.position+Vector3.up*2,Quaternion.identity);
					particlepool.Spawn(parExplo2,transform.position+Vector3.up*2,Quaternion.identity);
					Invoke ("dier",0.025f);
					// Unlike deathmechanism2, calcflips here tracks the object that was hit, not
					// the car.
					deatherV=otherOCE;
					Invoke("explo",0.05f);
					myMan.gameOver=true;
			}


	    }


	public void docam () {
		CancelInvoke ("docam1");
		// Calling again within 0.421 s restarts the delay, so bursts of calls give a single camera
		// swing.
		Invoke ("docam1", 0.421f);
	}
		void checkpos () {
			if (myMan.gameOver)
				return;

			// The guard reads the menu's curlev but writes the manager's curlev. For example, at x
			// = 180 with menu level 1, nextlev is called twice.
			if (transform.position.z>100 || transform.position.x > 80) {

				if (transform.position.x<170 && mymen.curlev<2) {
					myMan.curlev=2;
					mymen.nextlev();
				}

				}

					if (transform.position.x>170 && mymen.curlev<3) {
						myMan.curlev=3;
					if (mymen.curlev==2) {
						mymen.nextlev();
					} else {
						mymen.nextlev();
						mymen.nextlev();
						}
						
					}
			}




		public void docam1 () {
			if (!myMan.isVR) {
				FindObjectOfType<FollowTarget>().doer = false;
			}
			if (!myMan.isVR) {
				    offset3 =FindObjectOfType<FollowTarget>().offset2;
			}
			offset4.x=Random.Range(-50f,50f);
			offset4.z=Random.Range(-50f,50f);
			// y is always negative before normalizing, so the random offset always points
			// downward, and after normalizing it has length 40.
			offset4.y=Random.Range(-50,-10f);
					offset4=offset4.normalized*40;
			if (!myMan.isVR) {
				offset3+=offset4;
			}
			if (!myMan.isVR) {
			// Tweens the live FollowTarget offset to the shifted value over 0.5 s. Each get and
			// set looks up FollowTarget again.
			DOTween.To(()=> FindObjectOfType<FollowTarget>().offset,x=>FindObjectOfType<FollowTarget>().offset=x, offset3,0.5f).SetEase(Ease.InOutSine);
			}
		}


	}
	}

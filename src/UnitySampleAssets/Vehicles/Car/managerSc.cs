using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using PathologicalGames;

namespace UnitySampleAssets.Vehicles.Car
{
/// <summary>
/// Holds the state of a run: start and end flags, power-up flags, heat and the per-run counters
/// read when a run ends. It also spawns the police cars and ends the round through myover.
/// </summary>
public class managerSc : MonoBehaviour
{
	public bool gameOver;
	public bool didStart;
	// Set in the inspector to match menuman: other scripts read them in their own Awake.
	public bool isTut;
	public bool isVR;

	public int curlev=1;
	public int lives;
	public int currPow;
	public bool isRock;
	public bool isDecoy;
	public bool isGhost;
	public bool isJello;
	public bool isRecycle;
	public int zombieatt;
	public int zombienum=1;
	public int spawnnum=1;
	public int heatlev=1;
	public bool inMBase;
	public bool isGateOpen;
	public bool escaped;
	public bool nop;

	// Counted during a run and added to the saved totals by menuman.updateunlockers.
	public int closecall,currdead,zombieSpawned,thisrunzomb,turrshots,tunnels,ulskid,powerdid,carshit,carturr;

	// Score feed rows written by textpresc.
	public Transform marker;
	public int markerInd;
	public int markerIndm=1;
	public float lastTime;

	public float mytar;
	public string mytext;

	public GameObject CC;
	public menuman mmm;
	public timesc myTimesc;
	public countdowner mycount;
	public Image gasTank;
	public MediaPlayerCtrl p2;

	GameObject indGas;
	bool ended;
	// Seconds between police spawns; trHeat shortens it as heatlev rises.
	float spawnt=7f;
	float nextsp;
	// Police cars come in 100 units behind the player, out of the top-down camera's view.
	float spawnd=100f;
	// No new police car while this many are out.
	int maxcars=12;

	void Awake(){
		mmm=FindObjectOfType<menuman>();
		myTimesc=FindObjectOfType<timesc>();
		mycount=FindObjectOfType<countdowner>();
		// Left null in scenes without them (no hint overlay in the tutorial; no gas meter or
		// Playback2 in the buttonHander scene).
		gasmetersc gm=FindObjectOfType<gasmetersc>();
		if(gm!=null){
			gasTank=gm.GetComponent<Image>();
		}
		GameObject pb=GameObject.Find("Playback2");
		if(pb!=null){
			p2=pb.GetComponent<MediaPlayerCtrl>();
		}
		indGas=GameObject.Find("indGas");
	}

	void Update(){
		// myover runs once per finished round; the guard opens again as soon as a run or lesson
		// is going (restart, revive or lesson end all clear gameOver).
		if(!gameOver){
			ended=false;
		}
		if(didStart && !gameOver && !isTut){
			if(Time.time>=nextsp){
				nextsp=Time.time+spawnt;
				spaw();
			}
			// The first goals of levels 4, 9 and 11 are counts within one run (no menu in the
			// buttonHander scene).
			if(mmm!=null && !mmm.missdo1 && (mmm.misslev==4 && zombieSpawned>=15 || mmm.misslev==9 && carshit>=7 || mmm.misslev==11 && carturr>=5)){
				mmm.finmiss(0);
			}
		}
	}

	/// <summary>
	/// Ends the round: in the tutorial it ends the lesson, otherwise it shows the results through
	/// menuman.gameOvera. It is scheduled after a death and called at once by skip.
	/// </summary>
	public void myover(){
		if(ended){
			return;
		}
		ended=true;
		CancelInvoke("myover");
		if(isTut){
			mmm.tutMan.end();
		}else{
			// Hosted here, as gameOvera may switch menuman's own object on.
			StartCoroutine(mmm.gameOvera());
		}
	}

	/// <summary>
	/// Drops what is pending here for the finished run. Spawning runs in Update, so a revive keeps it.
	/// </summary>
	public void canceller(){
		CancelInvoke();
		StopAllCoroutines();
	}

	/// <summary>
	/// Ends the zombie disorientation, as FollowTarget.doere does, without moving the camera.
	/// </summary>
	public void nodrunk(){
		FollowTarget ft=FindObjectOfType<FollowTarget>();
		ft.isDrunk=false;
		if(!isVR){
			ft.GetComponent<GlitchEffect>().enabled=false;
		}
	}

	/// <summary>
	/// Spawns spawnnum police cars from the "Cars" pool behind the player, facing it. From heat 3
	/// some are SWAT cars (CarAI2), from heat 5 some are tanks (CarAI3); most stay plain cars.
	/// </summary>
	public void spaw(){
		Transform pl=GameObject.FindGameObjectWithTag("Player").transform;
		SpawnPool carpool=PoolManager.Pools["Cars"];
		int n=Mathf.Min(spawnnum,maxcars-FindObjectsOfType<CarAIControl>().Length);
		for(int i=0;i<n;i++){
			// Within 60 degrees either side of straight behind.
			Vector3 pos=pl.position+Quaternion.Euler(0,Random.Range(-60f,60f),0)*(-pl.forward)*spawnd;
			pos.y=pl.position.y;
			int r=Random.Range(0,10);
			string kind=heatlev>=5 && r<2 ? "CarAI3" : heatlev>=3 && r<4 ? "CarAI2" : "CarAI";
			carpool.Spawn(carpool.prefabs[kind],pos,Quaternion.LookRotation(pl.position-pos));
		}
	}

	/// <summary>
	/// Applies a raised heatlev: 7 s between spawns at heat 1, 5 s at 3, 3 s at 5, 2 s at 6 and above.
	/// </summary>
	public void trHeat(){
		spawnt=Mathf.Max(2f,8f-heatlev);
		if(nextsp>Time.time+spawnt){
			nextsp=Time.time+spawnt;
		}
	}

	public IEnumerator setupPower(){
		yield break;
	}

	/// <summary>
	/// Car-dependent base values.
	/// </summary>
	public void w1(){
		zombienum=zbase();
	}

	/// <summary>
	/// Clears the power-up state; the power buttons are cleared right after without their endt.
	/// </summary>
	public void w2(){
		currPow=0;
		isGhost=false;
		isJello=false;
		isRecycle=false;
		zombieatt=0;
		spawnnum=1;
		zombienum=zbase();
		mmm.occP1=false;
		mmm.occP2=false;
		foreach(CarAIControl c in FindObjectsOfType<CarAIControl>()){
			c.respeed();
		}
	}

	/// <summary>
	/// Fresh run: this run's counters start at zero.
	/// </summary>
	public void AA(){
		closecall=0;
		currdead=0;
		zombieSpawned=0;
		thisrunzomb=0;
		turrshots=0;
		tunnels=0;
		ulskid=0;
		powerdid=0;
		carshit=0;
		carturr=0;
		// "Last two minutes without powerups" counts per run.
		myTimesc.didpow=false;
	}

	/// <summary>
	/// Fresh run: heat, gate, escape and feed back to their start; the first police car comes 3 s in.
	/// </summary>
	public void AA2(){
		heatlev=1;
		trHeat();
		isGateOpen=false;
		escaped=false;
		inMBase=false;
		markerInd=0;
		mmm.tooksc=false;
		nextsp=Time.time+3f;
	}

	// The value powerButt.endt restores.
	int zbase(){
		if(GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).name=="skin12"){
			return 2;
		}
		return 1;
	}

	public void takesc(){
		StartCoroutine(takesc2());
	}

	IEnumerator takesc2(){
		yield return new WaitForEndOfFrame();
		mmm.tex=new Texture2D(Screen.width,Screen.height);
		mmm.tex.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0);
		mmm.tex.Apply();
		mmm.tooksc=true;
	}

	/// <summary>
	/// Puts the pre-run hint back, fully shown, for the next run.
	/// </summary>
	public void puthint(){
		if(indGas==null){
			return;
		}
		indGas.SetActive(true);
		foreach(Transform t in indGas.GetComponentsInChildren<Transform>(true)){
			if(t.GetComponent<Text>()){
				t.GetComponent<Text>().CrossFadeAlpha(1f,0f,true);
			}else if(t.GetComponent<Image>()){
				t.GetComponent<Image>().CrossFadeAlpha(1f,0f,true);
			}
			if(t.GetComponent<Animator>()){
				t.GetComponent<Animator>().enabled=true;
			}
		}
	}

	/// <summary>
	/// Called 0.25 s after a resolution change. The UI lays itself out for the new size, so
	/// nothing is left to redo here.
	/// </summary>
	public void DOGUI(){
	}
}
}

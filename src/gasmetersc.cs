using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.Vehicles.Car;

/// <summary>
/// The fuel gauge. The tank is the Image's fillAmount, mirrored on the Slider. A full tank lasts
/// speed * 40 s: gas_lev 1 gives speed 2, so 80 s, and each level adds 40 s.
/// </summary>
public class gasmetersc : MonoBehaviour {
	public float speed;
	Image myI;
	Slider myS;
	managerSc mym;
	menuman mmm;
	bool warned;
	float tanks=40f;
	// Below a fifth of the tank the warning shows once, again only after a refill above it.
	float low=.2f;

	/// <summary>
	/// A new, full tank; menuman and tutmanager call it again at each run or lesson start.
	/// </summary>
	public void Start(){
		myI=GetComponent<Image>();
		myS=GetComponent<Slider>();
		mym=FindObjectOfType<managerSc>();
		mmm=FindObjectOfType<menuman>();
		myI.fillAmount=1f;
		myS.value=1f;
		warned=false;
		speed=PlayerPrefs.GetInt("gas_lev",1)+1;
	}

	void Update(){
		// In the tutorial only the fuel lesson (index 11) runs the meter.
		if(mym.gameOver || !(mym.didStart || (mym.isTut && mmm.tutMan.tutStart && mmm.tutMan.currTut==11))){
			return;
		}
		myI.fillAmount-=Time.deltaTime/(speed*tanks);
		myS.value=myI.fillAmount;
		if(myI.fillAmount<low){
			if(!warned){
				warned=true;
				mmm.doinfo(0);
			}
		}else{
			warned=false;
		}
		if(myI.fillAmount<=0f){
			// The death sets gameOver, so this runs once.
			mmm.doinfo(4);
			FindObjectOfType<player_collision2>().deathmechanism2();
		}
	}
}

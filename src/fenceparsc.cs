using UnityEngine;
using UnitySampleAssets.Vehicles.Car;

/// <summary>
/// A coloured stage fence: its children named "fence..." are what cars hit. level 1 is blue, 2 green.
/// </summary>
public class fenceparsc : MonoBehaviour {
	public int level=1;
	bool isTut;

	void Start(){
		isTut=FindObjectOfType<managerSc>().isTut;
	}

	/// <summary>
	/// Solid for the player while the bought fence_lev is below this fence's level; never in the
	/// tutorial. It also wrecks police cars that hit it.
	/// </summary>
	public bool NOPASS{
		get{
			return !isTut && PlayerPrefs.GetInt("fence_lev",0)<level;
		}
	}

	/// <summary>
	/// Opens the fence by switching its "fence..." parts off.
	/// </summary>
	public void unwall(){
		for(int i=0;i<transform.childCount;i++){
			if(transform.GetChild(i).name.StartsWith("fence")){
				transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
}

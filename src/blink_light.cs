/*
 * Flashes a Light every 0.3 s, at start when ism is set and on each pool spawn, and stops when it
 * is despawned.
 */
using UnityEngine;

public class blink_light : MonoBehaviour {

    bool didsta=false;
    public bool ism;
    Light myL;
    void Awake () {
    	Invoke("Start",0.05f);

	}

	void  Start () {
        if(didsta){return;}didsta=true;
        myL=gameObject.GetComponent<Light>();
        if(ism)
        InvokeRepeating("blink",0.3f,0.3f);
        
        
    }


    void blink()
    {
        
        // Intensity 1 becomes 0 and then 1 again. A value of 0.6 alternates with 0.4.
        myL.intensity=1-myL.intensity;




    }
    void  OnSpawned() {
        InvokeRepeating("blink",0.3f,0.3f);
    }
    void OnDespawned()
    {
     CancelInvoke("blink");

    }
    
    void  Update () {
    }
}

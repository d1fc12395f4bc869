/*
 * Runs a benchmark scene and flips rendering options on request. One second after Start, it calls
 * en() on the lightsc light, hides two canvases and starts the main camera's Animator. butt takes
 * a setting name and toggles the matching feature, with its state kept in the three flags.
 */
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;


public class benchmanager : MonoBehaviour {
    bool shadowsOn =true;
    bool cullingOn =true;

    bool bloomOn =true;

    void Start () {
        Invoke("sta",1);
    }

    void sta()
    {
        FindObjectOfType<lightsc>().en();
        GameObject.Find("Canvas").SetActive(false);
        GameObject.Find("Canvas2").SetActive(false);
        Camera.main.GetComponent<Animator>().enabled=true;
    }
    /// <summary>
    /// Each call flips only the named setting. Unknown strings change nothing.
    /// </summary>
    public void butt(string setting)
    {

        if(setting=="shadows")
        {
            if(shadowsOn)
            {
                // Shadows alternate between None and Hard on the light of the lightsc object.
                FindObjectOfType<lightsc>().gameObject.GetComponent<Light>().shadows=LightShadows.None;
                shadowsOn=false;
            }
            else
            {
                FindObjectOfType<lightsc>().gameObject.GetComponent<Light>().shadows=LightShadows.Hard;
                shadowsOn=true;

            }

        }

        if(setting=="culling")
        {
            if(cullingOn)
            {
                Camera.main.GetComponent<Camera>().useOcclusionCulling=false;
                cullingOn=false;


            }else
            {
                Camera.main.GetComponent<Camera>().useOcclusionCulling=true;
                cullingOn=true;

            }

        }

        if(setting=="bloom")
        {
            if(bloomOn)
            {
                // Bloom can only be switched off: once bloomOn is false, further "bloom" calls do
                // nothing.
                Camera.main.SendMessage("didd");
                bloomOn=false;

            }


        }

    }
    // Update is called once per frame
    void Update () {
	
	}
}

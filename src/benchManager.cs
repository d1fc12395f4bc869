using UnityEngine;
using UnitySampleAssets.Vehicles.Car;


public class benchmanager : MonoBehaviour {
    /// <summary>
    /// Each flag is true while its setting is on, and all start on.
    /// </summary>
    bool op1 =true;
    bool op2 =true;

    bool op3 =true;

    void Start () {
        // sta runs one second after Start.
        Invoke("sta",1);
    }

    void sta()
    {
        FindObjectOfType<lightsc>().en();
        // GameObject.Find only finds active objects, so both canvases must still be active here.
        GameObject.Find("Canvas").SetActive(false);
        GameObject.Find("Canvas2").SetActive(false);
        Camera.main.GetComponent<Animator>().enabled=true;
    }
    public void butt(string h)
    {

        if(h=="shadows")
        {
            if(op1)
            {
                FindObjectOfType<lightsc>().gameObject.GetComponent<Light>().shadows=LightShadows.None;
                op1=false;
            }
            else
            {
                FindObjectOfType<lightsc>().gameObject.GetComponent<Light>().shadows=LightShadows.Hard;
                op1=true;

            }

        }

        if(h=="culling")
        {
            if(op2)
            {
                Camera.main.GetComponent<Camera>().useOcclusionCulling=false;
                op2=false;


            }else
            {
                Camera.main.GetComponent<Camera>().useOcclusionCulling=true;
                op2=true;

            }

        }

        if(h=="bloom")
        {
            // Bloom is switched off at most once; later presses do nothing.
            if(op3)
            {
                Camera.main.SendMessage("didd");
                op3=false;

            }


        }

    }
    // Update is called once per frame
    void Update () {
	
	}
}

using UnityEngine;
namespace UnitySampleAssets.Vehicles.Car
{
    public class ann : MonoBehaviour {

        // Use this for initialization
        void Start () {
           // Needs a lightsc in the scene, or this throws on start.
           FindObjectOfType<lightsc>().l1 =gameObject;


        }
        
        // Update is called once per frame
        void Update () {

        }
    }
}

/*
 * Makes a mudguard follow its wheel. Start stores its local rotation and its world offset from the
 * wheel model. Each frame it turns about Y by the car's steer angle and moves to the wheel's
 * position plus that offset. Any exception in Update is caught and ignored, so the guard then
 * stays where it was.
 */
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car
{
    public class Mudguard : MonoBehaviour
    {

        public Wheel wheel;     

        private Quaternion originalRotation;
        private Vector3 offset;

        private void Start()
        {

            originalRotation = transform.localRotation;
            offset = transform.position - wheel.wheelModel.transform.position;

        }


        // Update is called once per frame
        private void Update()
        {
			try{
				transform.localRotation = originalRotation*Quaternion.Euler(0f, wheel.car.CurrentSteerAngle, 0f);
				transform.position = wheel.wheelModel.transform.position + offset;
			}catch{

			}

            
            
           
        }
    }
}

using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car
{
    /// <summary>
    /// One wheel of the player's car, read by its Mudguard: the car it steers with and the model
    /// the mudguard follows.
    /// </summary>
    public class Wheel : MonoBehaviour
    {
        public CarController car;
        public GameObject wheelModel;
    }
}

using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car
{
    /// <summary>
    /// Drives the player's car without a physics engine: it rolls forward by itself at a cruise
    /// speed and turns with the steering that CarUserControl hands to Move every frame.
    /// The motion runs in FixedUpdate, so each 0.02 s step turns the car by a fixed amount and
    /// new_wheel sees the yaw change it counts skids from.
    /// </summary>
    public class CarController : MonoBehaviour
    {
        public bool didHit;
        public bool startAnyway;
        public bool isDrift;
        public AudioSource loop;
        public float stee;

        public float CurrentSteerAngle { get; private set; }

        private float cruiseSpeed = 20f;    // units per second
        private float standoffSpeed = 10f;  // standoff slows the car to half
        private float turnRate = 100f;      // degrees per second for steer 1, so full lock (1.5) turns 150
        private float standoffTurn = 1.5f;  // standoff turns sharper
        private float maxSteerAngle = 20f;  // wheel angle in degrees for steer 1
        private float grip = 2f;            // how fast the speed follows its goal

        private managerSc myMan;
        private Rigidbody body;
        private float h;
        private float v;
        private float speed;
        private bool dead;

        private void Awake()
        {
            myMan = FindObjectOfType<managerSc>();
            body = GetComponent<Rigidbody>();
        }

        public void Move(float steer, float accel)
        {
            h = steer;
            v = accel;
            stee = steer;
            CurrentSteerAngle = steer * maxSteerAngle;
            // accel 1 is standoff; turning in standoff is a drift.
            isDrift = accel > 0f && steer != 0f;
        }

        private void FixedUpdate()
        {
            if (dead || myMan.gameOver || (!myMan.didStart && !startAnyway))
            {
                speed = 0f;
            }
            else
            {
                if (v > 0f)
                {
                    speed = Mathf.Lerp(speed, standoffSpeed, grip * Time.deltaTime);
                    transform.Rotate(new Vector3(0f, h * turnRate * standoffTurn * Time.deltaTime, 0f));
                }
                else
                {
                    speed = Mathf.Lerp(speed, cruiseSpeed, grip * Time.deltaTime);
                    transform.Rotate(new Vector3(0f, h * turnRate * Time.deltaTime, 0f));
                }
                transform.position += transform.forward * speed * Time.deltaTime;
            }
            if (body)
            {
                body.velocity = transform.forward * speed;
            }
        }

        /// <summary>
        /// The player's death outside the tutorial. The round ends 2.5 s later unless skip or a
        /// revive cancels the pending myover first.
        /// </summary>
        public void die()
        {
            dead = true;
            speed = 0f;
            if (loop)
            {
                loop.Stop();
            }
            myMan.Invoke("myover", 2.5f);
        }

        /// <summary>
        /// Sent at every restart and respawn after the car was placed; it leaves the transform
        /// where it is.
        /// </summary>
        public void Reset()
        {
            dead = false;
            speed = 0f;
            h = 0f;
            v = 0f;
            stee = 0f;
            CurrentSteerAngle = 0f;
            isDrift = false;
            if (body)
            {
                body.velocity = Vector3.zero;
            }
        }

        /// <summary>
        /// Called after a new skin becomes child 0; nothing here depends on the skin.
        /// </summary>
        public void setch()
        {
        }

        public void OnEnable()
        {
            Reset();
        }
    }
}

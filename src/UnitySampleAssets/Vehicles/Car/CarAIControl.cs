using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car
{
    /// <summary>
    /// Drives a pooled police car without a physics engine: while its agent is enabled and the
    /// run is not over, it turns toward its target at a limited rate and drives forward.
    /// </summary>
    public class CarAIControl : MonoBehaviour
    {
        public Transform target;
        public NavMeshAgent agent; // enabled while the car is alive and driving

        private float baseSpeed = 24f;   // units per second, a little above the player's cruise of 20
        private float jelloSlow = 0.5f;  // all enemy cars drive at half speed while isJello
        private float turnRate = 90f;    // degrees per second

        private managerSc myMan;
        private float speed;

        private void Awake()
        {
            myMan = FindObjectOfType<managerSc>();
            agent = GetComponent<NavMeshAgent>();
            if (agent == null)
            {
                agent = gameObject.AddComponent<NavMeshAgent>();
            }
        }

        public void OnSpawned()
        {
            agent.enabled = true;
            if (myMan.isDecoy)
            {
                target = GameObject.FindGameObjectWithTag("Decoy").transform;
            }
            else
            {
                target = GameObject.FindGameObjectWithTag("Player").transform;
            }
            respeed();
        }

        public void respeed()
        {
            speed = baseSpeed;
            if (myMan.isJello)
            {
                speed = baseSpeed * jelloSlow;
            }
        }

        public void die()
        {
            agent.enabled = false;
        }

        private void FixedUpdate()
        {
            if (!agent.enabled || myMan.gameOver)
            {
                return;
            }
            Vector3 to = target.position - transform.position;
            to.y = 0f;
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(to), turnRate * Time.deltaTime);
            transform.position += transform.forward * speed * Time.deltaTime;
        }
    }
}

using UnityEngine;

public class ringer : MonoBehaviour
{
    void OnSpawned()
    {
        // Each call turns emission on with a 30% chance and off otherwise.
        if (Random.Range(0f, 1f) < .3f)
        {
            ss.enableEmission = true;
        }
        else
        {
            ss.enableEmission = false;
        }
    }

    ParticleSystem ss;

    void Awake()
    {
        ss = GetComponent<ParticleSystem>();
    }
}

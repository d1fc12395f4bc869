/*
 * Each time OnSpawned is received, the attached particle system emits with a 30% chance and is
 * silenced otherwise; Awake caches that system.
 */
using UnityEngine;

public class ringer : MonoBehaviour
{
    void OnSpawned()
    {
        if (Random.Range(0f, 1f) < .3f)
        {
            particles.enableEmission = true;
        }
        else
        {
            particles.enableEmission = false;
        }
    }

    ParticleSystem particles;

    void Awake()
    {
        particles = GetComponent<ParticleSystem>();
    }
}

/*
 * Destroys its GameObject once the attached ParticleSystem's main duration has elapsed.
 */
using UnityEngine;

public class AutoDestroyParticles : MonoBehaviour
{
    ParticleSystem ps;
    void Start()
    {
        Destroy(gameObject, GetComponent<ParticleSystem>().main.duration );
    }

    void Update()
    {
        
    }
}

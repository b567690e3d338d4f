/*
 * Caches the ParticleSystem on this object in Awake and stops it when TerminateExhaust is called.
 */
using UnityEngine;

public class RightExhaust : MonoBehaviour
{

    ParticleSystem _exhaust;

    void Awake()
    {
        _exhaust = GetComponent<ParticleSystem>();
    }

    public void TerminateExhaust()
    {
        _exhaust.Stop();
    }
}

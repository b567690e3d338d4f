/*
 * Caches this object's ParticleSystem and stops it when PlayerManager reports a crash.
 */
using UnityEngine;

public class RemoveLeftExhaust : MonoBehaviour
{
    ParticleSystem _leftExhaust;

    void Awake()
    {
        _leftExhaust = GetComponent<ParticleSystem>();
    }

    public void TerminateLeftExhaust()
    {
        _leftExhaust.Stop();
    }
}

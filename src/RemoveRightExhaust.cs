/*
 * Caches this object's ParticleSystem and stops it when PlayerManager reports a crash.
 */
using UnityEngine;

public class RemoveRightExhaust : MonoBehaviour
{
    ParticleSystem _rightExhaust;

    void Awake()
    {
        _rightExhaust = GetComponent<ParticleSystem>();
    }

    public void TerminateRightExhaust()
    {
        _rightExhaust.Stop();
    }
}

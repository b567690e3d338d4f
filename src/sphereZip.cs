/*
 * Plays the Animator's sphereZip state each time a collider enters this object's trigger.
 */
using UnityEngine;

public class sphereZip : MonoBehaviour
{
    private Animator _anim;

    private void Awake() => _anim = GetComponent<Animator>();

    private void OnTriggerEnter() => _anim.Play("sphereZip");
}

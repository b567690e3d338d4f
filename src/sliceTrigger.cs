/*
 * Advances the linked slice whenever any collider enters this trigger.
 */
using UnityEngine;

public class sliceTrigger : MonoBehaviour
{
    public slice _parentSlice;

    private void OnTriggerEnter()
    {
        _parentSlice.nextSlice();
        Debug.Log("trigger hit"); 
    }
}

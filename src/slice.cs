/*
 * Lets a track slice send its own GameObject to SliceManager to be moved ahead.
 */
using UnityEngine;

public class slice : MonoBehaviour
{
    SliceManager _sliceManager;

    void Awake()
    {
        _sliceManager = FindObjectOfType<SliceManager>();
    }

    public void nextSlice()
    {
        _sliceManager.recycleSlice(this.gameObject);
    }
}

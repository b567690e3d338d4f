/*
 * Lays out the track slices 100 units apart on z and moves recycled slices to the next free
 * position ahead.
 */
using UnityEngine;

public class SliceManager : MonoBehaviour
{
    public Rigidbody playerSpeed;
    PlayerManager _playerManager;

    [SerializeField] GameObject[] _slicePrefabs;

    [SerializeField] float _zOffset;

    private float startVelocity;
    // Start is called before the first frame update
    void Start()
    {
        _playerManager = FindObjectOfType<PlayerManager>();

        startVelocity = _playerManager.zForce * Time.deltaTime;

        for(int i = 0; i < _slicePrefabs.Length; i++) 
        {
            // Prefab i is placed at z = i·100, while _zOffset grows by 100 each time. With 3
            // prefabs and a starting _zOffset of 0, they sit at 0, 100 and 200, and the first
            // recycle goes to 300.
            Instantiate(_slicePrefabs[i], new Vector3(0,0, i*100), Quaternion.Euler(0,0,0));
            _zOffset += 100;
        }
    }

    public void recycleSlice(GameObject nextSlice)
    {
        nextSlice.transform.position = new Vector3(0, 0, _zOffset);
        _zOffset += 100;
    }
}

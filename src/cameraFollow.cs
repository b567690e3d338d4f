using UnityEngine;

public class cameraFollow : MonoBehaviour
{
    public Transform hovership;

    public Vector3 offset;

    // Update is called once per frame
    void Update()
    {
        // Copies position only; the camera keeps its own rotation.
        transform.position = hovership.position + offset;
    }
}

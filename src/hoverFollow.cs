using UnityEngine;

public class hoverFollow : MonoBehaviour
{
    public Transform player;

    public Vector3 offset;
    // Update is called once per frame
    void Update()
    {
        // Copies position only, at a fixed world offset.
        transform.position = player.position + offset;
    }
}

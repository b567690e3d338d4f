using UnityEngine;

/// <summary>
/// Follows the player at a fixed offset and adds a vertical bob from 0 up to bobDistance.
/// </summary>
public class hoverFollowBob : MonoBehaviour
{
    public Transform player;
    public float bobDistance;
    public float bobSpeed;

    public Vector3 offset;

    Vector3 offsetBob;

    // Update is called once per frame
    void Update()
    {
        offsetBob = player.position + offset;
        // PingPong rises to bobDistance and back: with speed 1, distance 0.5 and time 0.75, the
        // lift is 0.25.
        transform.position = new Vector3(offsetBob.x, offsetBob.y + Mathf.PingPong(Time.time * bobSpeed, bobDistance), offsetBob.z);
    }
}

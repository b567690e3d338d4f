/*
 * Tilts the ship 25 degrees about its local x axis when vertical velocity turns upward or drops
 * below −5. Each rotation is relative, so consecutive switches cancel each other out.
 */
using UnityEngine;

public class ShipPitch : MonoBehaviour
{
    public Rigidbody _player;
    bool pitchUp = false;
    bool pitchDown = false;
    // Update is called once per frame
    void Update()
    {
        // The flags let each direction rotate once per change. Speeds between −5 and 0 keep the
        // current tilt.
        if(_player.velocity.y > 0 && pitchUp == false)
        {
            transform.Rotate(-25, 0, 0, Space.Self);
            
            pitchDown = false;
            pitchUp = true;
        }
        else if(_player.velocity.y < -5 && pitchDown == false)
        {
            transform.Rotate(25, 0, 0, Space.Self);

            pitchUp = false;
            pitchDown = true;
        }
    }
}

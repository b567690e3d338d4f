using UnityEngine;

public class playerGround : MonoBehaviour
{
    public Transform player;

    // Update is called once per frame
    void Update()
    {
        // Follows the player along z only, keeping its own x and y.
        transform.position = new Vector3(transform.position.x, transform.position.y, player.position.z);
    }
}

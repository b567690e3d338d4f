/*
 * Moves an obstacle back and forth on each axis between its start position and start plus the
 * distance for that axis.
 */
using UnityEngine;

public class movingObstacle : MonoBehaviour
{
    public float xTransSpeed;
    public float xTransDistance;
    public float yTransSpeed;
    public float yTransDistance;
    public float zTransSpeed;
    public float zTransDistance;

    float xPosition;
    float yPosition;
    float zPosition;

    Vector3 startPos;

    private void Awake()
    {
        startPos = transform.position;
    }

    /// <summary>
    /// Offsets are computed from the start position.
    /// </summary>
    void FixedUpdate()
    {
        // All instances use the shared Time.time, so obstacles with equal settings move in step.
        // For example, speed 2, distance 4 and time 3 give PingPong(6, 4) = 2, which puts x at
        // start + 2.
        xPosition = startPos.x + Mathf.PingPong(Time.time * xTransSpeed, xTransDistance);
        yPosition = startPos.y + Mathf.PingPong(Time.time * yTransSpeed, yTransDistance);
        zPosition = startPos.z + Mathf.PingPong(Time.time * zTransSpeed, zTransDistance);


        // Axes with zero speed or zero distance are left as they are, so other movement on those
        // axes is not overwritten.
        if(xTransSpeed != 0 && xTransDistance != 0)
            transform.position = new Vector3(xPosition, transform.position.y, transform.position.z);

        if(yTransSpeed != 0 && yTransDistance != 0)
            transform.position = new Vector3(transform.position.x, yPosition, transform.position.z);

        if(zTransSpeed != 0 && zTransDistance != 0)
            transform.position = new Vector3(transform.position.x, transform.position.y, zPosition);

    }
}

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

    /// <summary>
    /// Offsets are computed from the position before this step.
    /// </summary>
    void FixedUpdate()
    {
        xPosition = transform.position.x + Mathf.PingPong(Time.time * xTransSpeed, xTransDistance);
        yPosition = transform.position.y + Mathf.PingPong(Time.time * yTransSpeed, yTransDistance);
        zPosition = transform.position.z + Mathf.PingPong(Time.time * zTransSpeed, zTransDistance);


        // An axis with zero speed or zero distance is left untouched.
        if(xTransSpeed != 0 && xTransDistance != 0)
            transform.position = new Vector3(xPosition, transform.position.y, transform.position.z);

        if(yTransSpeed != 0 && yTransDistance != 0)
            transform.position = new Vector3(transform.position.x, yPosition, transform.position.z);

        if(zTransSpeed != 0 && zTransDistance != 0)
            transform.position = new Vector3(transform.position.x, transform.position.y, zPosition);

    }
}

/*
 * Moves the object back and forth between its start position and start plus offsetEndPos at speed
 * units per second.
 */
using UnityEngine;

public class movingObject : MonoBehaviour
{
    public float speed;
    public Vector3 offsetEndPos;

    Vector3 startPos;
    Vector3 targetPos;

    private void Awake()
    {
        startPos = transform.position;
        targetPos = startPos + offsetEndPos;
    }
    // Update is called once per frame
    void Update()
    {
        // MoveTowards stops exactly on the target, so the equality test below is met and the
        // target swaps to the other end.
        transform.position = Vector3.MoveTowards(transform.position, targetPos, speed*Time.deltaTime);

        if(transform.position == targetPos)
        {
            if(targetPos == startPos)
            {
                // If offsetEndPos is zero, both ends are the same point and the object stays
                // still.
                targetPos = startPos + offsetEndPos;
            }
            else if (targetPos == startPos + offsetEndPos)
            {
                targetPos = startPos;
            }
        }
    }
}

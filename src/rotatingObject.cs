/*
 * Spins the object about its local axes at the set degrees per second.
 */
using UnityEngine;

public class rotatingObject : MonoBehaviour
{
    public float xRotationSpeed;
    public float yRotationSpeed;
    public float zRotationSpeed;
    void FixedUpdate()
    {
        // Scaling by deltaTime makes the speed per second rather than per physics step.
        transform.Rotate(xRotationSpeed*Time.deltaTime, yRotationSpeed*Time.deltaTime, zRotationSpeed*Time.deltaTime, Space.Self);
    }
}

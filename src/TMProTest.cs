using UnityEngine;
using TMPro;

/// <summary>
/// Has no effect at runtime; both Unity callbacks are empty.
/// </summary>
public class TMProTest : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

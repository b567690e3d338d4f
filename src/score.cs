/*
 * Displays the tracked transform's z position as the score each frame, rounded to a whole number.
 */
using TMPro;
using UnityEngine;

public class score : MonoBehaviour
{
    public Transform playerPosition;
    public TextMeshProUGUI textScore;

    private void Awake()
    {
        textScore = GetComponent<TextMeshProUGUI>();
    }

    private void Update()
    {
        textScore.text = playerPosition.position.z.ToString("0");
    }
}

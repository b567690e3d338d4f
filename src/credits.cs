/*
 * Quits from a UI button; in the Editor, Application.Quit does nothing, so only the log appears.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class credits : MonoBehaviour
{
    public void quitGame()
    {
        Debug.Log("Quit"); 
        Application.Quit();
    }
}

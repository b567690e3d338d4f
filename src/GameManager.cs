/*
 * Ends a run at most once, then reloads the active scene after restartDelay seconds; Escape loads
 * the scene one build index earlier.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public Rigidbody _player;
    public float restartDelay = 1f;
    bool gameHasended = false;

    private void Update()
    {
         if (Input.GetKeyDown("escape"))
             backToMenu();
    }

    public void EndGame()
    {
        // The flag blocks repeat calls during the delay, and reloading the scene builds a fresh
        // manager, which clears it again.
        if (gameHasended == false)
        {
            gameHasended = true;
            Debug.Log("GameOver");
            // Invoke finds the method by its string name, so renaming Restart breaks the restart.
            Invoke("Restart", restartDelay);
        }

    }

    void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void backToMenu()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }
}

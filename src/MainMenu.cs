/*
 * Main menu logic: applies the saved volume to the mixer, shows the cursor again after gameplay
 * hides it, and loads the next build index or quits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class MainMenu : MonoBehaviour
{
    public AudioMixer _audioMixer;
    public const float DEFAULT_VOLUME = 0.5f;
    // Start is called before the first frame update
    private void Start() {
        Cursor.visible = true;
        if(PlayerPrefs.HasKey("VolumeLevel"))
        {
            // The slider value is converted to decibels as 20·log10(value), so 0.5 gives about
            // −6.02 dB and 1 gives 0 dB.
            _audioMixer.SetFloat("volume",Mathf.Log10(PlayerPrefs.GetFloat("VolumeLevel"))*20);
        }
        else
        {
            _audioMixer.SetFloat("volume",Mathf.Log10(DEFAULT_VOLUME)*20);
        }
    }

    public void startGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void quitGame()
    {
        Debug.Log("Quit"); 
        Application.Quit();
    }
}

/*
 * Loads the saved or default volume into the scene's slider and, on change, saves the value and
 * sends it to the mixer in decibels.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class VolumeSlider : MonoBehaviour
{
    public const float DEFAULT_VOLUME = 0.5f;
    public AudioMixer _audioMixer;
    Slider _volumeSlider;
    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find looks up active objects by name only, so the slider must be active and
        // named exactly "VolumeSlider".
        GameObject go = GameObject.Find("VolumeSlider");
        if(go != null)
        {
            _volumeSlider = go.GetComponent<Slider>();
            if(_volumeSlider != null)
            {
                _volumeSlider.value = PlayerPrefs.HasKey("VolumeLevel") ? PlayerPrefs.GetFloat("VolumeLevel") : DEFAULT_VOLUME;
            }
            else
            {
                Debug.LogError("["+go.name+"] - Does not contain a Slider Component!");
            }
        } else
        {
            Debug.LogError("Could not find an active GameObject named VolumeSlider!");
        }

    }

    public void SetVolume(float volume)
    {
            PlayerPrefs.SetFloat("VolumeLevel",volume);
            // For example, 0.5 gives about −6.02 dB and 1 gives 0 dB.
            _audioMixer.SetFloat("volume",Mathf.Log10(volume)*20); //Use logarithm to modify the volume, then multiply by 20 for dB
    }
}

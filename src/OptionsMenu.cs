/*
 * Options screen: it loads the saved volume into the slider and fills a dropdown from
 * Screen.resolutions. The dropdown shows the current screen size, and UI callbacks set fullscreen,
 * resolution and volume. Volume is saved to PlayerPrefs and sent to the mixer in decibels.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.Audio;

using UnityEngine.UI;

public class OptionsMenu : MonoBehaviour
{

    public const float DEFAULT_VOLUME = 0.5f;
    public AudioMixer _audioMixer;
    public Slider _volumeSlider;
    public TMP_Dropdown _resolutionDropdown;
    Resolution[] resolutions;
    // Start is called before the first frame update
    void Start()
    {
        _volumeSlider.value = PlayerPrefs.HasKey("VolumeLevel") ? PlayerPrefs.GetFloat("VolumeLevel") : DEFAULT_VOLUME;

        resolutions = Screen.resolutions;
        // The list is emptied first so that dropdown index i matches resolutions[i], which
        // SetResolution depends on.
        _resolutionDropdown.ClearOptions();
        List<string> options = new List<string>();
        int currentResolutionIndex = 0;
        for(int i = 0; i < resolutions.Length; i++)
        {
            string option = resolutions[i].width + " x " + resolutions[i].height + " " + resolutions[i].refreshRate + "Hz";
            options.Add(option);

            // Only width and height are compared, so when several refresh rates share a size the
            // last one wins. If no entry matches, index 0 stays selected.
            if (resolutions[i].width == Screen.currentResolution.width && resolutions[i].height == Screen.currentResolution.height)
            {
                currentResolutionIndex = i;
            }
        }
        _resolutionDropdown.AddOptions(options);
        _resolutionDropdown.value = currentResolutionIndex;
        _resolutionDropdown.RefreshShownValue();
    }

    public void SetFullscreen(bool isFullscreen)
    {
        Screen.fullScreen = isFullscreen;
    }

    public void SetResolution(int resolutionIndex)
    {
        Resolution resolution = resolutions[resolutionIndex];
        // Passing the current Screen.fullScreen keeps the window mode unchanged.
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);
    }

    public void SetVolume(float volume)
    {
        PlayerPrefs.SetFloat("VolumeLevel",volume);
        _audioMixer.SetFloat("volume",Mathf.Log10(volume)*20);
    }
}

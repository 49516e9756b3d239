/*
 * Fills a resolution dropdown from the display's supported modes, preselects the current mode, and
 * applies whatever index the dropdown reports. Also mutes or restores the mixer's exposed music
 * and sound parameters, and toggles fullscreen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class settingsMenu : MonoBehaviour
{
    public AudioMixer audioMixer;

    public Dropdown resolutionDropdown;
    Resolution[] resolutions;

    // Start is called before the first frame update
    void Start()
    {
        resolutions = Screen.resolutions;

        resolutionDropdown.ClearOptions();

        List<string> options = new List<string>();

        int currentResolutionIndex = 0;
        // Each entry becomes "W x H". Modes that share a size but differ in refresh rate repeat a
        // label, and the last match to the current size is selected, or index 0 if none matches.
        for (int i = 0; i < resolutions.Length; i++) {
            string opt = resolutions[i].width + " x " + resolutions[i].height;
            options.Add(opt);

            if (resolutions[i].width == Screen.currentResolution.width && resolutions[i].height == Screen.currentResolution.height) {
                currentResolutionIndex = i;
            }
        }

        resolutionDropdown.AddOptions(options);
        resolutionDropdown.value = currentResolutionIndex;
        resolutionDropdown.RefreshShownValue();
    }

    public void SetResolution (int resolutionIndex) {
        // The dropdown index maps straight into resolutions, so the options must keep the order
        // they were filled in during Start.
        Resolution resolution = resolutions[resolutionIndex];
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);
    }

    public void toggleMusic (bool music) {
        
        if (music == false) {
             // -80 dB silences the group and 0 dB leaves it unattenuated; the parameter name must
             // match one exposed on the mixer.
             audioMixer.SetFloat("music", -80);
             
        }
        else
{
    audioMixer.SetFloat("music", 0);
}
    }
    public void toggleSound(bool sound) {
        if (sound == false) {
             // Same scheme as toggleMusic, applied to the exposed "sound" parameter.
             audioMixer.SetFloat("sound", -80);
             
        }
        else
{
    audioMixer.SetFloat("sound", 0);
}
    }

    public void SetFullscreen (bool isFullscreen) {
        Screen.fullScreen = isFullscreen;
    }
}

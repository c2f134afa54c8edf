/*
 * SetVolume writes the mixer's volume parameter and saves Sound as Off at exactly -80 or On at
 * exactly 0; other values leave it as it was. Update shows the on or off button to match that
 * string, and changes neither while it is unset.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SettingsMenu : MonoBehaviour
{
    public AudioMixer audioMixer;
    public GameObject offButton, onButton;
    private void Update()
    {
        if (PlayerPrefs.GetString("Sound") == "On")
        {
            onButton.SetActive(true);
            offButton.SetActive(false);
        }
        else if (PlayerPrefs.GetString("Sound") == "Off")
        {
            onButton.SetActive(false);
            offButton.SetActive(true);
        }
    }
    public void SetVolume(float volume)
    {
        audioMixer.SetFloat("volume", volume);
        if (volume == -80)
        {
            PlayerPrefs.SetString("Sound", "Off");
        }
        else if (volume == 0)
        {
            PlayerPrefs.SetString("Sound", "On");
        }
    }


}

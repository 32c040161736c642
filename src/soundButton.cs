/*
 * Toggles the saved Sound preference between 1 and 0, clicking only when turning it off, then
 * refreshes the menu's audio options.
 */
using UnityEngine;

public class soundButton : MonoBehaviour
{
    public void changeSoundState()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("Sound", 0);
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
        }

        MainMenuTitleController.setSoundAndMusicOptions();

    }
}

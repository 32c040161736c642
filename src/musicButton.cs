/*
 * Toggles the saved Music preference between 1 and 0, clicking only when turning it off, then
 * refreshes the menu's audio options.
 */
using UnityEngine;

public class musicButton : MonoBehaviour
{
    public void changeMusicState()
    {
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("Music", 0);
        }
        else if (PlayerPrefs.GetInt("Music") == 0)
        {
            PlayerPrefs.SetInt("Music", 1);
        }


        MainMenuTitleController.setSoundAndMusicOptions();
    }
}

/*
 * Quit button that mutes its audio source unless the Sound preference is 1; its click handler
 * closes the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class exitButton : MonoBehaviour
{

    private bool readyToPress;
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GetComponent<AudioSource>().mute = false;
        }
        else
        {
            GetComponent<AudioSource>().mute = true;
        }
    }

    public void clickPlayButton()
    {
        Application.Quit();
    }

    public void setReadyToPress()
    {
        readyToPress = true;
    }
}

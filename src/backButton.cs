/*
 * Plays a click sound, muted unless the saved Sound preference is 1, then unloads build-index
 * scene 3 and loads MainMenuScreen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class backButton : MonoBehaviour
{
    void Start()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
            GetComponent<AudioSource>().mute = false;
        else
            GetComponent<AudioSource>().mute = true;

    }

    public void click()
    {
        GetComponent<AudioSource>().Play();
        SceneManager.UnloadSceneAsync(3);
        SceneManager.LoadScene("MainMenuScreen");
    }
}

/*
 * Resets the level countdown to threeSet, unloads scene index 2 and loads the main menu; playSound
 * plays only when the Sound preference is 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class homeButtonController : MonoBehaviour
{
    public void backToMainMenu()
    {
        LevelManager.countDownState = LevelManager.CountDownState.threeSet;
        SceneManager.UnloadSceneAsync(2);
        SceneManager.LoadScene("MainMenuScreen", LoadSceneMode.Single);
    }
    public void playSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}

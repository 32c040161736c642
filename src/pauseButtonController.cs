/*
 * Pauses a running level unless a bomb shot is in progress, turning off the Player's shield even
 * when already paused; playSound clicks only if Sound is 1.
 */
using UnityEngine;

public class pauseButtonController : MonoBehaviour
{
    public void pauseGame()
    {
        if (!Constants.BFBOMBSHOT)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().disableShield();
            if (LevelManager.levelState == LevelManager.LevelState.Running)
            {
                LevelManager.levelState = LevelManager.LevelState.Pause;
            }
        }
    }

    public void playSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}

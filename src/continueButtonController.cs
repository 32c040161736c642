/*
 * Resume button: one handler switches the game state to the resume screen, and the other plays a
 * click only when sound is on.
 */
using UnityEngine;

public class continueButtonController : MonoBehaviour {

    public void continueGame()
    {
        GameManager.gameState = GameManager.GameState.ResumeGameScreen;
    }

    public void playSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}

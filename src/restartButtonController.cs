/*
 * Requests a new game by setting the game state to InitializeGameScreen; playSound clicks when
 * Sound is 1.
 */
using UnityEngine;

public class restartButtonController : MonoBehaviour
{
    public void restartGame()
    {
        GameManager.gameState = GameManager.GameState.InitializeGameScreen;
    }
    public void playSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}

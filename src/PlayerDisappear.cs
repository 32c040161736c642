/*
 * Effect object that Player spawns at level end. It mutes its audio according to the Sound
 * preference and can hide the player's sprite. DestroyPlayerDisappear marks the player gone and
 * then removes the effect itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class PlayerDisappear : MonoBehaviour
{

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

    public void HidePlayer()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponent<SpriteRenderer>().enabled = false;
    }

    public void DestroyPlayerDisappear()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().setPlayerGone(true);

        Destroy(gameObject);
    }
}

/*
 * Sets the explosion's sound from the stored Sound preference, playing at 0.3 volume only when it
 * is 1, and Destroy removes its game object.
 */
using UnityEngine;

public class ExplosionController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            this.GetComponent<AudioSource>().volume = 0.3f;
            this.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            this.GetComponent<AudioSource>().mute = true;
        }

    }


    public void Destroy()
    {
        Destroy(gameObject);
    }


}

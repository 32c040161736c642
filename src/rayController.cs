using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class rayController : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Mutes unless the "Sound" preference is exactly 1; a missing key reads as 0 and mutes.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GetComponent<AudioSource>().mute = false;
        }
        else
        {
            GetComponent<AudioSource>().mute = true;
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}

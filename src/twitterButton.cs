/*
 * Plays this object's AudioSource when the Sound preference equals 1, then opens a fixed web
 * address.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class twitterButton : MonoBehaviour {

    public void goToTwitter() {
        if (PlayerPrefs.GetInt("Sound") == 1) {
            GetComponent<AudioSource>().Play();
        }
        Application.OpenURL("https://twitter.com/examplestudio");
    }
}

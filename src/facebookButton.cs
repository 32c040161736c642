/*
 * Plays a click when sound is on, then opens an external web page.
 */
using UnityEngine;

public class facebookButton : MonoBehaviour {

    public void goToFacebook()
    {
        if(PlayerPrefs.GetInt("Sound") == 1)
        {
            GetComponent<AudioSource>().Play();
        }

        Application.OpenURL("https://www.facebook.com/welrolio");
    }
}

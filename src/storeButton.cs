/*
 * Turns a menu button click into a timed switch to the store scene. A click counts only after
 * setReadyToPress has been called. It plays the button's sound, moves the sound, music and social
 * buttons, and sets hideMainScreenUI. FixedUpdate then shrinks the five mode buttons step by step,
 * then the hologram's width. Once both reach zero, it unloads build index 1 and loads StoreScreen.
 * The two bool flags are the only state linking the click to the animation and the scene change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class storeButton : MonoBehaviour {

	/// <summary>
	/// Set by a click; while true, each fixed step moves the shrink animation forward.
	/// </summary>
	bool hideMainScreenUI;
	/// <summary>
	/// Set when the hologram width reaches zero; the scene switch runs in that same step.
	/// </summary>
	bool hideHologramBody;
	/// <summary>
	/// Gates clickPlayButton so that clicks before setReadyToPress do nothing.
	/// </summary>
	bool readyToPress = false;

	// Use this for initialization
	void Start () {

        // A missing Sound key reads as 0, so the audio stays muted unless Sound was saved as 1.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GetComponent<AudioSource>().mute = false;
        }
        else
        {
            GetComponent<AudioSource>().mute = true;
        }

    }
	
	void FixedUpdate () {

		if (hideMainScreenUI)
		{
			// Only the just-survive button's scale is tested; the other four are assumed to shrink
			// in step with it. Starting from scale 1, about 20 steps of 0.05 bring it to zero or
			// just below.
			if (GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform> ().localScale.x > 0.0f && GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform> ().localScale.y > 0.0f) {
				GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform> ().localScale = new Vector2 (GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform> ().localScale.x - 0.05f, GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform> ().localScale.y - 0.05f);
				GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_takeallyoucan").GetComponent<RectTransform> ().localScale = new Vector2 (GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_takeallyoucan").GetComponent<RectTransform> ().localScale.x - 0.05f, GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_takeallyoucan").GetComponent<RectTransform> ().localScale.y - 0.05f);
				GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_chooperrampage").GetComponent<RectTransform> ().localScale = new Vector2 (GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_chooperrampage").GetComponent<RectTransform> ().localScale.x - 0.05f, GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_chooperrampage").GetComponent<RectTransform> ().localScale.y - 0.05f);
				GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_landfury").GetComponent<RectTransform> ().localScale = new Vector2 (GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_landfury").GetComponent<RectTransform> ().localScale.x - 0.05f, GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_landfury").GetComponent<RectTransform> ().localScale.y - 0.05f);
				GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_sniperskill").GetComponent<RectTransform> ().localScale = new Vector2 (GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_sniperskill").GetComponent<RectTransform> ().localScale.x - 0.05f, GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_sniperskill").GetComponent<RectTransform> ().localScale.y - 0.05f);
			} else {
				// Clamps all five to exactly zero, so a slightly negative scale left by the last
				// step does not mirror them.
				GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform> ().localScale = new Vector2 (0.0f, 0.0f);
				GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_takeallyoucan").GetComponent<RectTransform> ().localScale = new Vector2 (0.0f, 0.0f);
				GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_chooperrampage").GetComponent<RectTransform> ().localScale = new Vector2 (0.0f, 0.0f);
				GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_landfury").GetComponent<RectTransform> ().localScale = new Vector2 (0.0f, 0.0f);
				GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_sniperskill").GetComponent<RectTransform> ().localScale = new Vector2 (0.0f, 0.0f);

				if (GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_hologram").GetComponent<Transform> ().localScale.x > 0.0f && GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_hologram").GetComponent<Transform> ().localScale.x > 0.0f) {
					// Once the buttons are gone, the hologram narrows by 0.05 per step while its
					// height is held at 0.85.
					GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_hologram").GetComponent<Transform> ().localScale = new Vector2 (GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_hologram").GetComponent<Transform> ().localScale.x - 0.05f, 0.85f);
				} else {
					GameObject.FindGameObjectWithTag ("ui_mainmenu_btn_hologram").GetComponent<Transform> ().localScale = new Vector2 (0.0f, 0.85f);
					// Set in the same step the width is clamped, so the scene change below runs in
					// this call.
					hideHologramBody = true;
				}
			}
		}

		// Both flags are cleared, so these calls run once.
		if (hideHologramBody) {
			SceneManager.UnloadSceneAsync(1);
			SceneManager.LoadScene("StoreScreen");
			hideMainScreenUI = false;
			hideHologramBody = false;
		}
	}

	public void clickPlayButton(){
		// Before setReadyToPress is called, clicks are ignored and no animation starts.
		if (readyToPress)
		{
			GetComponent<AudioSource> ().Play();

			// Moves the sound, music, Facebook and Twitter buttons to an anchored y of -30, each
			// placed at the sound button's x.
			GameObject.FindGameObjectWithTag ("buttonSound").GetComponent<RectTransform> ().anchoredPosition = new Vector3 (GameObject.FindGameObjectWithTag ("buttonSound").GetComponent<RectTransform> ().anchoredPosition.x, -30f, 1f);
			GameObject.FindGameObjectWithTag ("buttonMusic").GetComponent<RectTransform> ().anchoredPosition = new Vector3 (GameObject.FindGameObjectWithTag ("buttonSound").GetComponent<RectTransform> ().anchoredPosition.x, -30f, 1f);
			GameObject.FindGameObjectWithTag ("buttonFacebook").GetComponent<RectTransform> ().anchoredPosition = new Vector3 (GameObject.FindGameObjectWithTag ("buttonSound").GetComponent<RectTransform> ().anchoredPosition.x, -30f, 1f);
			GameObject.FindGameObjectWithTag ("buttonTwitter").GetComponent<RectTransform> ().anchoredPosition = new Vector3 (GameObject.FindGameObjectWithTag ("buttonSound").GetComponent<RectTransform> ().anchoredPosition.x, -30f, 1f);
			// Starts the FixedUpdate shrink sequence; a later click plays the sound again and sets
			// the flag again.
			hideMainScreenUI = true;
		}
	}

	public void setReadyToPress()
	{
		readyToPress = true;
	}

}

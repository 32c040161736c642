/*
 * Runs the help screen's intro and play button. Update grows the hologram's horizontal scale each
 * frame and reveals the help canvas once it reaches full size. click plays a sound, passes Fading
 * to StartCoroutine by name and deactivates the play button.
 */
using UnityEngine;
using UnityEngine.UI;

public class helpScreenPlayButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
            GetComponent<AudioSource>().mute = false;
        else
            GetComponent<AudioSource>().mute = true;

        // The canvas starts hidden and is only enabled by Update after the hologram finishes
        // growing.
        uiCanvas = GameObject.FindGameObjectWithTag("ui_helpscreen_UI").GetComponent<Canvas>();
        uiCanvas.enabled = false;
    }
    public Animator fadeOut;

    Canvas uiCanvas;
    bool allMenuButtonsOnPlace = false;
    bool hologramOnPlace = false;
    bool playButtonPlace = false;
    bool storeButtonPlace = false;
    bool allMenuAndPlayButtonsOnPlace = false;
    // Update is called once per frame
    void Update()
    {
        if (!allMenuAndPlayButtonsOnPlace)
        {
            // Adds 0.05 per frame, so from 0 it takes about 20 frames to reach 1; the else branch
            // clamps to exactly 1 to absorb float overshoot.
            if (GameObject.FindGameObjectWithTag("ui_mainmenu_btn_hologram").GetComponent<Transform>().localScale.x < 1f)
                GameObject.FindGameObjectWithTag("ui_mainmenu_btn_hologram").GetComponent<Transform>().localScale = new Vector2((GameObject.FindGameObjectWithTag("ui_mainmenu_btn_hologram").GetComponent<Transform>().localScale.x + 0.05f), 1f);
            else
            {
                GameObject.FindGameObjectWithTag("ui_mainmenu_btn_hologram").GetComponent<Transform>().localScale = new Vector2(1f, 1f);
                hologramOnPlace = true;
            }

            if (hologramOnPlace)
                uiCanvas.enabled = true;
        }
    }


    public void click()
    {
        GetComponent<AudioSource>().Play();

        GameObject clickedButton = GameObject.FindGameObjectWithTag("ui_helpscreen_btn_play");
        StartCoroutine("Fading");
        clickedButton.SetActive(false);
    }

    void Fading()
    {
        // Setting state to 1 drives the fadeOut Animator's transition.
        this.fadeOut.SetInteger("state", 1);
    }


}

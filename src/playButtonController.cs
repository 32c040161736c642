/*
 * Drives the main menu's mode buttons and the transition to the help screen. Once setReadyToPress
 * has been called, clickPlayButton records the chosen mode from the button's object name, drops
 * the sound and social buttons and sets a flag. FixedUpdate then shrinks the five mode buttons
 * together, then the hologram. When both are gone it zeroes the store button and calls Fading,
 * which swaps scene 1 for HelpScreenScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class playButtonController : MonoBehaviour
{
    /// <summary>
    /// Set by a valid click; makes FixedUpdate run the shrink animation each physics step.
    /// </summary>
    bool hideMainScreenUI = false;
    public Animator fadeOut;
    public UnityEngine.UI.Image black;
    /// <summary>
    /// Set once the hologram reaches zero width; triggers the one-time store hide and scene change.
    /// </summary>
    bool hideHologramBody = false;
    /// <summary>
    /// Clicks are ignored until setReadyToPress sets this; nothing in this class clears it.
    /// </summary>
    bool readyToPress = false;

    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
            GetComponent<AudioSource>().mute = false;
        else
            GetComponent<AudioSource>().mute = true;
    }

    /// <summary>
    /// Runs at the physics rate, so the animation speed depends on the fixed timestep rather than
    /// the frame rate.
    /// </summary>
    void FixedUpdate()
    {
        if (hideMainScreenUI)
        {
            // Only the Just Survive button's scale is checked, so all five shrink in step and stop
            // together when it reaches zero.
            if (GameObject.FindGameObjectWithTag("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform>().localScale.x > 0f &&
                GameObject.FindGameObjectWithTag("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform>().localScale.y > 0f)
            {
                // Each step subtracts 0.05 from both axes; from a scale of 1 that is about 20
                // fixed steps, after which the else branch snaps all five to exactly zero.
                GameObject.FindGameObjectWithTag("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform>().localScale.x - 0.05f, GameObject.FindGameObjectWithTag("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform>().localScale.y - 0.05f);
                GameObject.FindGameObjectWithTag("ui_mainmenu_btn_takeallyoucan").GetComponent<RectTransform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("ui_mainmenu_btn_takeallyoucan").GetComponent<RectTransform>().localScale.x - 0.05f, GameObject.FindGameObjectWithTag("ui_mainmenu_btn_takeallyoucan").GetComponent<RectTransform>().localScale.y - 0.05f);
                GameObject.FindGameObjectWithTag("ui_mainmenu_btn_chooperrampage").GetComponent<RectTransform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("ui_mainmenu_btn_chooperrampage").GetComponent<RectTransform>().localScale.x - 0.05f, GameObject.FindGameObjectWithTag("ui_mainmenu_btn_chooperrampage").GetComponent<RectTransform>().localScale.y - 0.05f);
                GameObject.FindGameObjectWithTag("ui_mainmenu_btn_landfury").GetComponent<RectTransform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("ui_mainmenu_btn_landfury").GetComponent<RectTransform>().localScale.x - 0.05f, GameObject.FindGameObjectWithTag("ui_mainmenu_btn_landfury").GetComponent<RectTransform>().localScale.y - 0.05f);
                GameObject.FindGameObjectWithTag("ui_mainmenu_btn_sniperskill").GetComponent<RectTransform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("ui_mainmenu_btn_sniperskill").GetComponent<RectTransform>().localScale.x - 0.05f, GameObject.FindGameObjectWithTag("ui_mainmenu_btn_sniperskill").GetComponent<RectTransform>().localScale.y - 0.05f);

            }
            else
            {
                GameObject.FindGameObjectWithTag("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform>().localScale = new Vector2(0f, 0f);
                GameObject.FindGameObjectWithTag("ui_mainmenu_btn_takeallyoucan").GetComponent<RectTransform>().localScale = new Vector2(0f, 0f);
                GameObject.FindGameObjectWithTag("ui_mainmenu_btn_chooperrampage").GetComponent<RectTransform>().localScale = new Vector2(0f, 0f);
                GameObject.FindGameObjectWithTag("ui_mainmenu_btn_landfury").GetComponent<RectTransform>().localScale = new Vector2(0f, 0f);
                GameObject.FindGameObjectWithTag("ui_mainmenu_btn_sniperskill").GetComponent<RectTransform>().localScale = new Vector2(0f, 0f);

                // The hologram only starts shrinking after the mode buttons are gone; its width
                // drops by 0.05 per step while its height is held at 0.85.
                if (GameObject.FindGameObjectWithTag("ui_mainmenu_btn_hologram").GetComponent<Transform>().localScale.x > 0f)
                {
                    GameObject.FindGameObjectWithTag("ui_mainmenu_btn_hologram").GetComponent<Transform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("ui_mainmenu_btn_hologram").GetComponent<Transform>().localScale.x - 0.05f, 0.85f);
                }
                else
                {
                    // Clamping to zero absorbs float overshoot; the check just below then finishes
                    // the transition in this same step.
                    GameObject.FindGameObjectWithTag("ui_mainmenu_btn_hologram").GetComponent<Transform>().localScale = new Vector2(0f, 0.85f);
                    hideHologramBody = true;
                }
            }

        }

        // Both flags are cleared, so the store button is zeroed and Fading is called once.
        if (hideHologramBody)
        {
            GameObject.FindGameObjectWithTag("buttonStore").GetComponent<Transform>().localScale = Vector3.zero;
            StartCoroutine("Fading");
            hideMainScreenUI = false;
            hideHologramBody = false;
        }
    }


    public void clickPlayButton()
    {
        // The click sound plays only once the button is ready; Start muted the AudioSource when
        // Sound is not 1.
        if (readyToPress)
        {
            GetComponent<AudioSource>().Play();

            // Names that match no case leave the previously selected mode in place.
            switch (gameObject.name)
            {
                case "buttonJustSurvive":
                    Constants.SELECTED_GAMEMODE = Constants.GAMEMODE_JUSTSURVIVE;
                    break;
                case "buttonTakeAllYouCan":
                    Constants.SELECTED_GAMEMODE = Constants.GAMEMODE_TAKEALLYOUCAN;
                    break;
                case "buttonChopperRampage":
                    Constants.SELECTED_GAMEMODE = Constants.GAMEMODE_CHOPPERRAMPAGE;
                    break;
                case "buttonLandFury":
                    Constants.SELECTED_GAMEMODE = Constants.GAMEMODE_LANDFURY;
                    break;
                case "buttonRunKidRun":
                    Constants.SELECTED_GAMEMODE = Constants.GAMEMODE_RUNKIDRUN;
                    break;
            }

            // Moves the sound button to anchored y -30, keeping its x.
            GameObject.FindGameObjectWithTag("buttonSound").GetComponent<RectTransform>().anchoredPosition = new Vector3(GameObject.FindGameObjectWithTag("buttonSound").GetComponent<RectTransform>().anchoredPosition.x, -30f, 1f);
            GameObject.FindGameObjectWithTag("buttonMusic").GetComponent<RectTransform>().anchoredPosition = new Vector3(GameObject.FindGameObjectWithTag("buttonSound").GetComponent<RectTransform>().anchoredPosition.x, -30f, 1f);
            GameObject.FindGameObjectWithTag("buttonFacebook").GetComponent<RectTransform>().anchoredPosition = new Vector3(GameObject.FindGameObjectWithTag("buttonSound").GetComponent<RectTransform>().anchoredPosition.x, -30f, 1f);
            GameObject.FindGameObjectWithTag("buttonTwitter").GetComponent<RectTransform>().anchoredPosition = new Vector3(GameObject.FindGameObjectWithTag("buttonSound").GetComponent<RectTransform>().anchoredPosition.x, -30f, 1f);
            hideMainScreenUI = true;
        }
    }

    public void setReadyToPress()
    {
        readyToPress = true;
    }


    void Fading()
    {
        // Unloads the scene at build index 1 before loading the help screen by name.
        SceneManager.UnloadSceneAsync(1);
        SceneManager.LoadScene("HelpScreenScene");

    }
}

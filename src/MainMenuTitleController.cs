/*
 * Builds the main-menu title screen from saved progress, then plays a one-time intro animation. On
 * its first frame the component finds every menu widget by tag. It shows or hides the cup,
 * best-score and lock images from PlayerPrefs integers, enables each mode's play button only when
 * the previous mode's first cup is saved as nonzero, and applies the saved music and sound
 * switches. On each fixed step after that it copies the static music flag onto the attached
 * AudioSource and advances the intro: the logo shrinks first, then the bottom icons slide up while
 * the hologram widens, then the mode buttons and the store and exit buttons grow. Three private
 * flags record which groups have reached their final pose, and only when all three are set are the
 * buttons told they may be pressed.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The component must sit on an object that also has an AudioSource, and every tag it searches for
/// must exist in the scene. FindGameObjectWithTag returns null for a tag with no object, so the
/// chained GetComponent call throws a NullReferenceException instead of failing quietly.
/// </summary>
public class MainMenuTitleController : MonoBehaviour
{
    //***********************UI******************************
    public static GameObject buttonSoundCancel;
    /// <summary>
    /// Both cancel overlays are static so that the static setSoundAndMusicOptions can reach them.
    /// They are assigned only in Start, so calling that method before any instance has started
    /// dereferences null.
    /// </summary>
    public static GameObject buttonMusicCancel;

    /// <summary>
    /// These switches are static, so they outlive this component and can be read without a
    /// reference to it. musicEnable drives the AudioSource in checkSoundAndMusicState, while
    /// soundEnable is only written in this class.
    /// </summary>
    public static bool soundEnable = true;
    public static bool musicEnable = true;

    /// <summary>
    /// Set once the four bottom icons reach anchored y 35. It is never cleared, so the intro plays
    /// only once per component instance.
    /// </summary>
    private bool allMenuButtonsOnPlace;
    /// <summary>
    /// Set when the hologram reaches x scale 1. The mode buttons and the store and exit buttons do
    /// not start growing until it is true.
    /// </summary>
    private bool hologramOnPlace;
    /// <summary>
    /// Set when the five mode buttons have been snapped to scale 1.
    /// </summary>
    private bool playButtonPlace;
    /// <summary>
    /// Set when the store and exit buttons have been snapped to scale 1.5.
    /// </summary>
    private bool storeButtonPlace;
    /// <summary>
    /// Becomes true once the three flags above are all true, and from then on it stops the intro
    /// branch of FixedUpdate from running.
    /// </summary>
    private bool allMenuAndPlayButtonsOnPlace;

    /// <summary>
    /// Cached in Start so the unlock checks can toggle interactable. The intro animation does not
    /// use these fields; it looks the same objects up again by tag on every step.
    /// </summary>
    private Button ui_mainmenu_btn_justsurvive;
    private Button ui_mainmenu_btn_takeallyoucan;
    private Button ui_mainmenu_btn_chopperrampage;
    private Button ui_mainmenu_btn_landfury;
    /// <summary>
    /// Filled from the object tagged ui_mainmenu_btn_sniperskill, the same tag FixedUpdate scales
    /// and readies as the fifth mode button, so changing that tag means changing it in both places.
    /// </summary>
    private Button ui_mainmenu_btn_runkidrun;

    //gamemode 1
    private Image ui_gamemode1_bestscore_image;
    /// <summary>
    /// Each mode has one best-score badge and text plus three cup images. Suffixes cup1, cup2 and
    /// cup3 in the saved keys map to copper, plate and gold in that order.
    /// </summary>
    private Text ui_gamemode1_bestscore_text;
    private Image ui_gamemode1_coppercup_image;
    private Image ui_gamemode1_platecup_image;
    private Image ui_gamemode1_goldcup_image;
    //gamemode 2
    private Image ui_gamemode2_bestscore_image;
    private Text ui_gamemode2_bestscore_text;
    private Image ui_gamemode2_coppercup_image;
    private Image ui_gamemode2_platecup_image;
    private Image ui_gamemode2_goldcup_image;
    //gamemode 3
    private Image ui_gamemode3_bestscore_image;
    private Text ui_gamemode3_bestscore_text;
    private Image ui_gamemode3_coppercup_image;
    private Image ui_gamemode3_platecup_image;
    private Image ui_gamemode3_goldcup_image;
    //gamemode 4
    private Image ui_gamemode4_bestscore_image;
    private Text ui_gamemode4_bestscore_text;
    private Image ui_gamemode4_coppercup_image;
    private Image ui_gamemode4_platecup_image;
    private Image ui_gamemode4_goldcup_image;
    //gamemode 5
    private Image ui_gamemode5_bestscore_image;
    private Text ui_gamemode5_bestscore_text;
    private Image ui_gamemode5_coppercup_image;
    private Image ui_gamemode5_platecup_image;
    private Image ui_gamemode5_goldcup_image;
    //gamemode 1
    private Image ui_gamemode1_emptycoppercup_image;
    private Image ui_gamemode1_emptyplatecup_image;
    private Image ui_gamemode1_emptygoldcup_image;
    //gamemode 2
    private Image ui_gamemode2_emptycoppercup_image;
    private Image ui_gamemode2_emptyplatecup_image;
    private Image ui_gamemode2_emptygoldcup_image;
    //gamemode 3
    private Image ui_gamemode3_emptycoppercup_image;
    private Image ui_gamemode3_emptyplatecup_image;
    private Image ui_gamemode3_emptygoldcup_image;
    //gamemode 4
    private Image ui_gamemode4_emptycoppercup_image;
    private Image ui_gamemode4_emptyplatecup_image;
    private Image ui_gamemode4_emptygoldcup_image;
    //gamemode 5
    private Image ui_gamemode5_emptycoppercup_image;
    private Image ui_gamemode5_emptyplatecup_image;
    private Image ui_gamemode5_emptygoldcup_image;
    //blokady do trybów
    private Image ui_gamemode2_lock_image;
    private Image ui_gamemode3_lock_image;
    private Image ui_gamemode4_lock_image;
    private Image ui_gamemode5_lock_image;


    // Start is called before the first frame update
    void Start()
    {
        //UI
        buttonSoundCancel = GameObject.FindGameObjectWithTag("buttonSoundCancel");
        // These two lookups must finish before setSoundAndMusicOptions runs at the end of Start,
        // since that method dereferences both static fields.
        buttonMusicCancel = GameObject.FindGameObjectWithTag("buttonMusicCancel");

        ui_mainmenu_btn_justsurvive = GameObject.FindGameObjectWithTag("ui_mainmenu_btn_justsurvive").GetComponent<Button>();
        ui_mainmenu_btn_takeallyoucan = GameObject.FindGameObjectWithTag("ui_mainmenu_btn_takeallyoucan").GetComponent<Button>();
        // The tag string here is spelled chooperrampage, the same spelling FixedUpdate uses, and
        // the tag in the scene must carry exactly this spelling.
        ui_mainmenu_btn_chopperrampage = GameObject.FindGameObjectWithTag("ui_mainmenu_btn_chooperrampage").GetComponent<Button>();
        ui_mainmenu_btn_landfury = GameObject.FindGameObjectWithTag("ui_mainmenu_btn_landfury").GetComponent<Button>();
        ui_mainmenu_btn_runkidrun = GameObject.FindGameObjectWithTag("ui_mainmenu_btn_sniperskill").GetComponent<Button>();

        //gamemod 1
        ui_gamemode1_bestscore_image = GameObject.FindGameObjectWithTag("ui_gamemode1_bestscore_image").GetComponent<Image>();
        // Every lookup chains GetComponent onto the search result. A widget that is missing, or
        // lacks the expected Image or Text, stops Start at that line and leaves all later fields
        // and the sound setup unassigned.
        ui_gamemode1_bestscore_text = GameObject.FindGameObjectWithTag("ui_gamemode1_bestscore_text").GetComponent<Text>();
        ui_gamemode1_coppercup_image = GameObject.FindGameObjectWithTag("ui_gamemode1_coppercup_image").GetComponent<Image>();
        ui_gamemode1_platecup_image = GameObject.FindGameObjectWithTag("ui_gamemode1_platecup_image").GetComponent<Image>();
        ui_gamemode1_goldcup_image = GameObject.FindGameObjectWithTag("ui_gamemode1_goldcup_image").GetComponent<Image>();
        //gamemod 2
        ui_gamemode2_bestscore_image = GameObject.FindGameObjectWithTag("ui_gamemode2_bestscore_image").GetComponent<Image>();
        ui_gamemode2_bestscore_text = GameObject.FindGameObjectWithTag("ui_gamemode2_bestscore_text").GetComponent<Text>();
        ui_gamemode2_coppercup_image = GameObject.FindGameObjectWithTag("ui_gamemode2_coppercup_image").GetComponent<Image>();
        ui_gamemode2_platecup_image = GameObject.FindGameObjectWithTag("ui_gamemode2_platecup_image").GetComponent<Image>();
        ui_gamemode2_goldcup_image = GameObject.FindGameObjectWithTag("ui_gamemode2_goldcup_image").GetComponent<Image>();
        //gamemod 3
        ui_gamemode3_bestscore_image = GameObject.FindGameObjectWithTag("ui_gamemode3_bestscore_image").GetComponent<Image>();
        ui_gamemode3_bestscore_text = GameObject.FindGameObjectWithTag("ui_gamemode3_bestscore_text").GetComponent<Text>();
        ui_gamemode3_coppercup_image = GameObject.FindGameObjectWithTag("ui_gamemode3_coppercup_image").GetComponent<Image>();
        ui_gamemode3_platecup_image = GameObject.FindGameObjectWithTag("ui_gamemode3_platecup_image").GetComponent<Image>();
        ui_gamemode3_goldcup_image = GameObject.FindGameObjectWithTag("ui_gamemode3_goldcup_image").GetComponent<Image>();
        //gamemod 4
        ui_gamemode4_bestscore_image = GameObject.FindGameObjectWithTag("ui_gamemode4_bestscore_image").GetComponent<Image>();
        ui_gamemode4_bestscore_text = GameObject.FindGameObjectWithTag("ui_gamemode4_bestscore_text").GetComponent<Text>();
        ui_gamemode4_coppercup_image = GameObject.FindGameObjectWithTag("ui_gamemode4_coppercup_image").GetComponent<Image>();
        ui_gamemode4_platecup_image = GameObject.FindGameObjectWithTag("ui_gamemode4_platecup_image").GetComponent<Image>();
        ui_gamemode4_goldcup_image = GameObject.FindGameObjectWithTag("ui_gamemode4_goldcup_image").GetComponent<Image>();
        //gamemod 5
        ui_gamemode5_bestscore_image = GameObject.FindGameObjectWithTag("ui_gamemode5_bestscore_image").GetComponent<Image>();
        ui_gamemode5_bestscore_text = GameObject.FindGameObjectWithTag("ui_gamemode5_bestscore_text").GetComponent<Text>();
        ui_gamemode5_coppercup_image = GameObject.FindGameObjectWithTag("ui_gamemode5_coppercup_image").GetComponent<Image>();
        ui_gamemode5_platecup_image = GameObject.FindGameObjectWithTag("ui_gamemode5_platecup_image").GetComponent<Image>();
        ui_gamemode5_goldcup_image = GameObject.FindGameObjectWithTag("ui_gamemode5_goldcup_image").GetComponent<Image>();

        //puste kubki gamemodu 1
        ui_gamemode1_emptycoppercup_image = GameObject.FindGameObjectWithTag("ui_gamemode1_emptycoppercup_image").GetComponent<Image>();
        ui_gamemode1_emptyplatecup_image = GameObject.FindGameObjectWithTag("ui_gamemode1_emptyplatecup_image").GetComponent<Image>();
        ui_gamemode1_emptygoldcup_image = GameObject.FindGameObjectWithTag("ui_gamemode1_emptygoldcup_image").GetComponent<Image>();
        //puste kubki gamemodu 2
        ui_gamemode2_emptycoppercup_image = GameObject.FindGameObjectWithTag("ui_gamemode2_emptycoppercup_image").GetComponent<Image>();
        ui_gamemode2_emptyplatecup_image = GameObject.FindGameObjectWithTag("ui_gamemode2_emptyplatecup_image").GetComponent<Image>();
        ui_gamemode2_emptygoldcup_image = GameObject.FindGameObjectWithTag("ui_gamemode2_emptygoldcup_image").GetComponent<Image>();
        //puste kubki gamemodu 3
        ui_gamemode3_emptycoppercup_image = GameObject.FindGameObjectWithTag("ui_gamemode3_emptycoppercup_image").GetComponent<Image>();
        ui_gamemode3_emptyplatecup_image = GameObject.FindGameObjectWithTag("ui_gamemode3_emptyplatecup_image").GetComponent<Image>();
        ui_gamemode3_emptygoldcup_image = GameObject.FindGameObjectWithTag("ui_gamemode3_emptygoldcup_image").GetComponent<Image>();
        //puste kubki gamemodu 4
        ui_gamemode4_emptycoppercup_image = GameObject.FindGameObjectWithTag("ui_gamemode4_emptycoppercup_image").GetComponent<Image>();
        ui_gamemode4_emptyplatecup_image = GameObject.FindGameObjectWithTag("ui_gamemode4_emptyplatecup_image").GetComponent<Image>();
        ui_gamemode4_emptygoldcup_image = GameObject.FindGameObjectWithTag("ui_gamemode4_emptygoldcup_image").GetComponent<Image>();
        //puste kubki gamemodu 5
        ui_gamemode5_emptycoppercup_image = GameObject.FindGameObjectWithTag("ui_gamemode5_emptycoppercup_image").GetComponent<Image>();
        ui_gamemode5_emptyplatecup_image = GameObject.FindGameObjectWithTag("ui_gamemode5_emptyplatecup_image").GetComponent<Image>();
        ui_gamemode5_emptygoldcup_image = GameObject.FindGameObjectWithTag("ui_gamemode5_emptygoldcup_image").GetComponent<Image>();
        //blokady dostępu do trybów
        ui_gamemode2_lock_image = GameObject.FindGameObjectWithTag("ui_gamemode2_lock_image").GetComponent<Image>();
        ui_gamemode3_lock_image = GameObject.FindGameObjectWithTag("ui_gamemode3_lock_image").GetComponent<Image>();
        ui_gamemode4_lock_image = GameObject.FindGameObjectWithTag("ui_gamemode4_lock_image").GetComponent<Image>();
        ui_gamemode5_lock_image = GameObject.FindGameObjectWithTag("ui_gamemode5_lock_image").GetComponent<Image>();

        //great kubków itp w zależności od save'a
        //gamemode 1
        if (PlayerPrefs.GetInt("gamemod1_cup1") == 0)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install every cup
            // stays hidden. Any nonzero saved value shows the cup, not only 1.
            ui_gamemode1_coppercup_image.enabled = false;
        }
        else
        {
            ui_gamemode1_coppercup_image.enabled = true;
        }
        if (PlayerPrefs.GetInt("gamemod1_cup2") == 0)
        {
            ui_gamemode1_platecup_image.enabled = false;
        }
        else
        {
            ui_gamemode1_platecup_image.enabled = true;
        }
        if (PlayerPrefs.GetInt("gamemod1_cup3") == 0)
        {
            ui_gamemode1_goldcup_image.enabled = false;
        }
        else
        {
            ui_gamemode1_goldcup_image.enabled = true;
        }
        // Mode 1's best score lives under TimeScore. A stored 0 and a missing key both hide the
        // badge and the text, so a saved score of 0 looks the same as having no score at all.
        if (PlayerPrefs.GetInt("TimeScore") == 0)
        {
            ui_gamemode1_bestscore_image.enabled = false;
            ui_gamemode1_bestscore_text.enabled = false;
        }
        else
        {
            ui_gamemode1_bestscore_image.enabled = true;
            ui_gamemode1_bestscore_text.enabled = true;
            // The score is printed as a plain integer through ToString; a saved 1250 appears as
            // 1250 with no formatting.
            ui_gamemode1_bestscore_text.text = PlayerPrefs.GetInt("TimeScore").ToString();
        }

        //gamemode 2
        if (PlayerPrefs.GetInt("gamemod2_cup1") == 0)
        {
            ui_gamemode2_coppercup_image.enabled = false;
        }
        else
        {
            ui_gamemode2_coppercup_image.enabled = true;
        }
        if (PlayerPrefs.GetInt("gamemod2_cup2") == 0)
        {
            ui_gamemode2_platecup_image.enabled = false;
        }
        else
        {
            ui_gamemode2_platecup_image.enabled = true;
        }
        if (PlayerPrefs.GetInt("gamemod2_cup3") == 0)
        {
            ui_gamemode2_goldcup_image.enabled = false;
        }
        else
        {
            ui_gamemode2_goldcup_image.enabled = true;
        }
        // Each mode reads its best score from its own key: PersonScore here, then ChopperScore,
        // TankScore and KidScore for modes 3 to 5.
        if (PlayerPrefs.GetInt("PersonScore") == 0)
        {
            ui_gamemode2_bestscore_image.enabled = false;
            ui_gamemode2_bestscore_text.enabled = false;
        }
        else
        {
            ui_gamemode2_bestscore_image.enabled = true;
            ui_gamemode2_bestscore_text.enabled = true;
            ui_gamemode2_bestscore_text.text = PlayerPrefs.GetInt("PersonScore").ToString();
        }

        //lock tryb 2 - odblokowanie
        if (PlayerPrefs.GetInt("gamemod1_cup1") != 0)
        {
            // Progress is a chain: mode 2 opens once gamemod1_cup1 is nonzero, mode 3 needs
            // gamemod2_cup1, mode 4 needs gamemod3_cup1 and mode 5 needs gamemod4_cup1. Unlocking
            // makes the button interactable, shows the three empty-cup outlines and hides the
            // lock, and locking does the reverse. For example, with gamemod1_cup1 = 1 and
            // gamemod2_cup1 missing, mode 2 opens but mode 3 stays locked.
            ui_mainmenu_btn_takeallyoucan.interactable = true;
            ui_gamemode2_emptycoppercup_image.enabled = true;
            ui_gamemode2_emptyplatecup_image.enabled = true;
            ui_gamemode2_emptygoldcup_image.enabled = true;
            // The lock image is always the inverse of the button's interactable state, so the two
            // must be changed together.
            ui_gamemode2_lock_image.enabled = false;
        }
        else
        {
            // Clearing interactable only blocks clicks. A locked button still takes part in the
            // intro scaling and still receives setReadyToPress at the end.
            ui_mainmenu_btn_takeallyoucan.interactable = false;
            ui_gamemode2_emptycoppercup_image.enabled = false;
            ui_gamemode2_emptyplatecup_image.enabled = false;
            ui_gamemode2_emptygoldcup_image.enabled = false;
            ui_gamemode2_lock_image.enabled = true;
        }

        //gamemode 3
        if (PlayerPrefs.GetInt("gamemod3_cup1") == 0)
        {
            ui_gamemode3_coppercup_image.enabled = false;
        }
        else
        {
            ui_gamemode3_coppercup_image.enabled = true;
        }
        if (PlayerPrefs.GetInt("gamemod3_cup2") == 0)
        {
            ui_gamemode3_platecup_image.enabled = false;
        }
        else
        {
            ui_gamemode3_platecup_image.enabled = true;
        }
        if (PlayerPrefs.GetInt("gamemod3_cup3") == 0)
        {
            ui_gamemode3_goldcup_image.enabled = false;
        }
        else
        {
            ui_gamemode3_goldcup_image.enabled = true;
        }
        if (PlayerPrefs.GetInt("ChopperScore") == 0)
        {
            ui_gamemode3_bestscore_image.enabled = false;
            ui_gamemode3_bestscore_text.enabled = false;
        }
        else
        {
            ui_gamemode3_bestscore_image.enabled = true;
            ui_gamemode3_bestscore_text.enabled = true;
            ui_gamemode3_bestscore_text.text = PlayerPrefs.GetInt("ChopperScore").ToString();
        }

        //lock tryb 3 - odblokowanie
        if (PlayerPrefs.GetInt("gamemod2_cup1") != 0)
        {
            // Earned cups in a mode are shown above whether or not that mode is unlocked. A saved
            // cup therefore appears even while the lock image is on.
            ui_mainmenu_btn_chopperrampage.interactable = true;
            ui_gamemode3_emptycoppercup_image.enabled = true;
            ui_gamemode3_emptyplatecup_image.enabled = true;
            ui_gamemode3_emptygoldcup_image.enabled = true;
            ui_gamemode3_lock_image.enabled = false;
        }
        else
        {
            ui_mainmenu_btn_chopperrampage.interactable = false;
            ui_gamemode3_emptycoppercup_image.enabled = false;
            ui_gamemode3_emptyplatecup_image.enabled = false;
            ui_gamemode3_emptygoldcup_image.enabled = false;
            ui_gamemode3_lock_image.enabled = true;
        }

        //gamemode 4
        if (PlayerPrefs.GetInt("gamemod4_cup1") == 0)
        {
            ui_gamemode4_coppercup_image.enabled = false;
        }
        else
        {
            ui_gamemode4_coppercup_image.enabled = true;
        }
        if (PlayerPrefs.GetInt("gamemod4_cup2") == 0)
        {
            ui_gamemode4_platecup_image.enabled = false;
        }
        else
        {
            ui_gamemode4_platecup_image.enabled = true;
        }
        if (PlayerPrefs.GetInt("gamemod4_cup3") == 0)
        {
            ui_gamemode4_goldcup_image.enabled = false;
        }
        else
        {
            ui_gamemode4_goldcup_image.enabled = true;
        }
        if (PlayerPrefs.GetInt("TankScore") == 0)
        {
            ui_gamemode4_bestscore_image.enabled = false;
            ui_gamemode4_bestscore_text.enabled = false;
        }
        else
        {
            ui_gamemode4_bestscore_image.enabled = true;
            ui_gamemode4_bestscore_text.enabled = true;
            ui_gamemode4_bestscore_text.text = PlayerPrefs.GetInt("TankScore").ToString();
        }

        //lock tryb 4 - odblokowanie
        if (PlayerPrefs.GetInt("gamemod3_cup1") != 0)
        {
            ui_mainmenu_btn_landfury.interactable = true;
            ui_gamemode4_emptycoppercup_image.enabled = true;
            ui_gamemode4_emptyplatecup_image.enabled = true;
            ui_gamemode4_emptygoldcup_image.enabled = true;
            ui_gamemode4_lock_image.enabled = false;
        }
        else
        {
            ui_mainmenu_btn_landfury.interactable = false;
            ui_gamemode4_emptycoppercup_image.enabled = false;
            ui_gamemode4_emptyplatecup_image.enabled = false;
            ui_gamemode4_emptygoldcup_image.enabled = false;
            ui_gamemode4_lock_image.enabled = true;
        }

        //gamemode 5
        if (PlayerPrefs.GetInt("gamemod5_cup1") == 0)
        {
            ui_gamemode5_coppercup_image.enabled = false;
        }
        else
        {
            ui_gamemode5_coppercup_image.enabled = true;
        }
        if (PlayerPrefs.GetInt("gamemod5_cup2") == 0)
        {
            ui_gamemode5_platecup_image.enabled = false;
        }
        else
        {
            ui_gamemode5_platecup_image.enabled = true;
        }
        if (PlayerPrefs.GetInt("gamemod5_cup3") == 0)
        {
            ui_gamemode5_goldcup_image.enabled = false;
        }
        else
        {
            ui_gamemode5_goldcup_image.enabled = true;
        }
        if (PlayerPrefs.GetInt("KidScore") == 0)
        {
            ui_gamemode5_bestscore_image.enabled = false;
            ui_gamemode5_bestscore_text.enabled = false;
        }
        else
        {
            ui_gamemode5_bestscore_image.enabled = true;
            ui_gamemode5_bestscore_text.enabled = true;
            ui_gamemode5_bestscore_text.text = PlayerPrefs.GetInt("KidScore").ToString();
        }

        //lock tryb 5 - odblokowanie
        if (PlayerPrefs.GetInt("gamemod4_cup1") != 0)
        {
            ui_mainmenu_btn_runkidrun.interactable = true;
            ui_gamemode5_emptycoppercup_image.enabled = true;
            ui_gamemode5_emptyplatecup_image.enabled = true;
            ui_gamemode5_emptygoldcup_image.enabled = true;
            ui_gamemode5_lock_image.enabled = false;
        }
        else
        {
            ui_mainmenu_btn_runkidrun.interactable = false;
            ui_gamemode5_emptycoppercup_image.enabled = false;
            ui_gamemode5_emptyplatecup_image.enabled = false;
            ui_gamemode5_emptygoldcup_image.enabled = false;
            ui_gamemode5_lock_image.enabled = true;
        }

        // Runs last so the cancel overlays found above are already assigned. It also writes a
        // default of 1 for a missing Music or Sound key.
        setSoundAndMusicOptions();
    }

    /// <summary>
    /// Runs per physics step rather than per rendered frame, so each increment below is one step of
    /// the intro whatever the frame rate. Every tag lookup is repeated on every step rather than
    /// cached.
    /// </summary>
    void FixedUpdate()
    {
        // Called before the intro check, so the music follows the static flag on every step,
        // including after the intro has finished.
        checkSoundAndMusicState();

        // The intro is staged. While the logo is still larger than 1 on both axes nothing else
        // moves. After that the icon slide and the hologram widening run side by side, and the
        // buttons grow only once the hologram is done.
        if (allMenuAndPlayButtonsOnPlace == false)
        {

            //animacja logo
            if (GameObject.FindGameObjectWithTag("imageLogo").GetComponent<Transform>().localScale.x > 1 && GameObject.FindGameObjectWithTag("imageLogo").GetComponent<Transform>().localScale.y > 1)
            {
                // Shrinks x and y by 0.8 per step with no snap to 1, so the final size depends on
                // the starting scale. Starting at 4.5 it goes 3.7, 2.9, 2.1, 1.3, 0.5 and stays at
                // 0.5; starting at 5 it stops at exactly 1. Assigning a Vector2 to localScale sets
                // z to 0.
                GameObject.FindGameObjectWithTag("imageLogo").GetComponent<Transform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("imageLogo").GetComponent<Transform>().localScale.x - 0.8f, GameObject.FindGameObjectWithTag("imageLogo").GetComponent<Transform>().localScale.y - 0.8f);
            }
            else
            {
                //animacja menu
                if (GameObject.FindGameObjectWithTag("buttonFacebook").GetComponent<RectTransform>().anchoredPosition.y < 35)
                {
                    // Only buttonFacebook's anchored y is tested, and the other three icons move
                    // by the same 1.5 per step, so they must start level with it to arrive
                    // together. Moving localPosition by 1.5 shifts anchoredPosition by the same
                    // amount, which keeps the anchored test in step with the movement.
                    GameObject.FindGameObjectWithTag("buttonFacebook").GetComponent<RectTransform>().localPosition = new Vector2(GameObject.FindGameObjectWithTag("buttonFacebook").GetComponent<RectTransform>().localPosition.x, GameObject.FindGameObjectWithTag("buttonFacebook").GetComponent<RectTransform>().localPosition.y + 1.5f);
                    GameObject.FindGameObjectWithTag("buttonTwitter").GetComponent<RectTransform>().localPosition = new Vector2(GameObject.FindGameObjectWithTag("buttonTwitter").GetComponent<RectTransform>().localPosition.x, GameObject.FindGameObjectWithTag("buttonTwitter").GetComponent<RectTransform>().localPosition.y + 1.5f);
                    GameObject.FindGameObjectWithTag("buttonSound").GetComponent<RectTransform>().localPosition = new Vector2(GameObject.FindGameObjectWithTag("buttonSound").GetComponent<RectTransform>().localPosition.x, GameObject.FindGameObjectWithTag("buttonSound").GetComponent<RectTransform>().localPosition.y + 1.5f);
                    GameObject.FindGameObjectWithTag("buttonMusic").GetComponent<RectTransform>().localPosition = new Vector2(GameObject.FindGameObjectWithTag("buttonMusic").GetComponent<RectTransform>().localPosition.x, GameObject.FindGameObjectWithTag("buttonMusic").GetComponent<RectTransform>().localPosition.y + 1.5f);
                }
                else
                {
                    // The snap removes any overshoot from the 1.5 step. From anchored y 30 an icon
                    // goes to 31.5, 33, 34.5, then 36, and is then set to exactly 35. This branch
                    // keeps running on every step until the whole intro ends, rewriting the same
                    // value.
                    GameObject.FindGameObjectWithTag("buttonFacebook").GetComponent<RectTransform>().anchoredPosition = new Vector2(GameObject.FindGameObjectWithTag("buttonFacebook").GetComponent<RectTransform>().anchoredPosition.x, 35);
                    GameObject.FindGameObjectWithTag("buttonTwitter").GetComponent<RectTransform>().anchoredPosition = new Vector2(GameObject.FindGameObjectWithTag("buttonTwitter").GetComponent<RectTransform>().anchoredPosition.x, 35);
                    GameObject.FindGameObjectWithTag("buttonSound").GetComponent<RectTransform>().anchoredPosition = new Vector2(GameObject.FindGameObjectWithTag("buttonSound").GetComponent<RectTransform>().anchoredPosition.x, 35);
                    GameObject.FindGameObjectWithTag("buttonMusic").GetComponent<RectTransform>().anchoredPosition = new Vector2(GameObject.FindGameObjectWithTag("buttonMusic").GetComponent<RectTransform>().anchoredPosition.x, 35);
                    // This flag alone does not end the intro, because the icon snap keeps
                    // repeating until the play and store groups are also placed.
                    allMenuButtonsOnPlace = true;
                }

                //animacja przycisków play
                //hologram
                if (GameObject.FindGameObjectWithTag("ui_mainmenu_btn_hologram").GetComponent<Transform>().localScale.x < 1)
                {
                    // The hologram grows only in x, by 0.05 per step, with y held at 0.85; from x
                    // 0 that takes about 20 steps. Any floating-point overshoot past 1 is replaced
                    // by the snap in the else branch.
                    GameObject.FindGameObjectWithTag("ui_mainmenu_btn_hologram").GetComponent<Transform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("ui_mainmenu_btn_hologram").GetComponent<Transform>().localScale.x + 0.05f, 0.85f);
                }
                else
                {
                    // Snapping y to 0.85 as well keeps the final pose fixed even if the hologram
                    // started with a different y scale.
                    GameObject.FindGameObjectWithTag("ui_mainmenu_btn_hologram").GetComponent<Transform>().localScale = new Vector2(1f, 0.85f);
                    hologramOnPlace = true;
                }

                // hologramOnPlace is never cleared, so once it is set the button growth below
                // continues on every step until everything is placed.
                if (hologramOnPlace == true)
                {
                    //przycisk główny GAMEMODE --- JUST SURVIVE ---
                    if (GameObject.FindGameObjectWithTag("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform>().localScale.x < 1 && GameObject.FindGameObjectWithTag("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform>().localScale.y < 1)
                    {
                        // All five mode buttons grow together by 0.05 per step on both axes, but
                        // only the first button's scale is tested. The others must start at the
                        // same scale to finish together, and the else branch snaps all five to 1
                        // regardless.
                        GameObject.FindGameObjectWithTag("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform>().localScale.x + 0.05f, GameObject.FindGameObjectWithTag("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform>().localScale.y + 0.05f);
                        GameObject.FindGameObjectWithTag("ui_mainmenu_btn_takeallyoucan").GetComponent<RectTransform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("ui_mainmenu_btn_takeallyoucan").GetComponent<RectTransform>().localScale.x + 0.05f, GameObject.FindGameObjectWithTag("ui_mainmenu_btn_takeallyoucan").GetComponent<RectTransform>().localScale.y + 0.05f);
                        GameObject.FindGameObjectWithTag("ui_mainmenu_btn_chooperrampage").GetComponent<RectTransform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("ui_mainmenu_btn_chooperrampage").GetComponent<RectTransform>().localScale.x + 0.05f, GameObject.FindGameObjectWithTag("ui_mainmenu_btn_chooperrampage").GetComponent<RectTransform>().localScale.y + 0.05f);
                        GameObject.FindGameObjectWithTag("ui_mainmenu_btn_landfury").GetComponent<RectTransform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("ui_mainmenu_btn_landfury").GetComponent<RectTransform>().localScale.x + 0.05f, GameObject.FindGameObjectWithTag("ui_mainmenu_btn_landfury").GetComponent<RectTransform>().localScale.y + 0.05f);
                        GameObject.FindGameObjectWithTag("ui_mainmenu_btn_sniperskill").GetComponent<RectTransform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("ui_mainmenu_btn_sniperskill").GetComponent<RectTransform>().localScale.x + 0.05f, GameObject.FindGameObjectWithTag("ui_mainmenu_btn_sniperskill").GetComponent<RectTransform>().localScale.y + 0.05f);
                    }
                    else
                    {
                        // Snapping to exactly 1 makes the final size independent of rounding in
                        // the 0.05 steps; from 0 the buttons reach it after about 20 steps.
                        GameObject.FindGameObjectWithTag("ui_mainmenu_btn_justsurvive").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                        GameObject.FindGameObjectWithTag("ui_mainmenu_btn_takeallyoucan").GetComponent<RectTransform>().localScale = new Vector2(1, 1);
                        GameObject.FindGameObjectWithTag("ui_mainmenu_btn_chooperrampage").GetComponent<RectTransform>().localScale = new Vector2(1, 1);
                        GameObject.FindGameObjectWithTag("ui_mainmenu_btn_landfury").GetComponent<RectTransform>().localScale = new Vector2(1, 1);
                        GameObject.FindGameObjectWithTag("ui_mainmenu_btn_sniperskill").GetComponent<RectTransform>().localScale = new Vector2(1, 1);
                        // Set in the same step as the snap, so the buttons are already at full
                        // size when readiness is checked below.
                        playButtonPlace = true;
                    }

                    //animacja przycisków store, exit
                    if (GameObject.FindGameObjectWithTag("buttonStore").GetComponent<RectTransform>().localScale.x < 1.5f && GameObject.FindGameObjectWithTag("buttonStore").GetComponent<RectTransform>().localScale.y < 1.5f)
                    {
                        // Store and exit grow twice as fast, by 0.1 per step, toward 1.5; from 0
                        // that is about 15 steps. Only the store button's scale is tested, so exit
                        // must start at the same scale.
                        GameObject.FindGameObjectWithTag("buttonStore").GetComponent<RectTransform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("buttonStore").GetComponent<RectTransform>().localScale.x + 0.1f, GameObject.FindGameObjectWithTag("buttonStore").GetComponent<RectTransform>().localScale.y + 0.1f);
                        GameObject.FindGameObjectWithTag("buttonExit").GetComponent<RectTransform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("buttonExit").GetComponent<RectTransform>().localScale.x + 0.1f, GameObject.FindGameObjectWithTag("buttonExit").GetComponent<RectTransform>().localScale.y + 0.1f);
                    }
                    else
                    {
                        // Fixes both buttons at 1.5, so an overshoot such as 1.6 from an odd
                        // starting scale is corrected.
                        GameObject.FindGameObjectWithTag("buttonStore").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);
                        GameObject.FindGameObjectWithTag("buttonExit").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);
                        storeButtonPlace = true;
                    }
                }
            }
        }

        // Checked outside the intro branch, so once the three flags are true this block runs on
        // every later fixed step and calls setReadyToPress on all seven buttons each time.
        if (allMenuButtonsOnPlace == true && playButtonPlace == true && storeButtonPlace == true)
        {
            allMenuAndPlayButtonsOnPlace = true;
            // The playButtonController, storeButton and exitButton components must be present on
            // these tagged objects. If one is missing, GetComponent finds nothing and the call
            // throws.
            GameObject.FindGameObjectWithTag("ui_mainmenu_btn_justsurvive").GetComponent<playButtonController>().setReadyToPress();
            GameObject.FindGameObjectWithTag("ui_mainmenu_btn_takeallyoucan").GetComponent<playButtonController>().setReadyToPress();
            GameObject.FindGameObjectWithTag("ui_mainmenu_btn_chooperrampage").GetComponent<playButtonController>().setReadyToPress();
            GameObject.FindGameObjectWithTag("ui_mainmenu_btn_landfury").GetComponent<playButtonController>().setReadyToPress();
            GameObject.FindGameObjectWithTag("ui_mainmenu_btn_sniperskill").GetComponent<playButtonController>().setReadyToPress();
            GameObject.FindGameObjectWithTag("buttonStore").GetComponent<storeButton>().setReadyToPress();
            GameObject.FindGameObjectWithTag("buttonExit").GetComponent<exitButton>().setReadyToPress();
        }
        
    }

    /// <summary>
    /// Reads the saved music and sound switches, where 1 means on and 0 means off, and shows each
    /// cancel overlay only while its sound is off. For a missing key it saves 1 and hides the
    /// overlay but leaves the static flag as it was, which starts as true. A stored value other
    /// than 0 or 1 changes neither the flag nor the overlay. Start must have assigned the static
    /// overlay fields before this runs.
    /// </summary>
    public static void setSoundAndMusicOptions()
    {
        // HasKey is checked first because GetInt reports a missing key as 0, which would reach the
        // branch that turns music off on a fresh install.
        if (PlayerPrefs.HasKey("Music") == true)
        {
            if (PlayerPrefs.GetInt("Music") == 1)
            {
                musicEnable = true;
                buttonMusicCancel.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Music") == 0)
            {
                musicEnable = false;
                // The overlay is active exactly when musicEnable is false, so it serves as the
                // on-screen sign that music is muted.
                buttonMusicCancel.SetActive(true);
            }
        }
        else
        {
            // The default is stored so that later reads find the key. musicEnable is not assigned
            // here, so it keeps its current field value.
            PlayerPrefs.SetInt("Music", 1);
            buttonMusicCancel.SetActive(false);
        }

        // Applies the same rules as the music block to the Sound key, soundEnable and
        // buttonSoundCancel.
        if (PlayerPrefs.HasKey("Sound") == true)
        {
            if (PlayerPrefs.GetInt("Sound") == 1)
            {
                soundEnable = true;
                buttonSoundCancel.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Sound") == 0)
            {
                soundEnable = false;
                buttonSoundCancel.SetActive(true);
            }
        }
        else
        {
            // As with music, only the stored value and the overlay change; soundEnable keeps
            // whatever value it already had.
            PlayerPrefs.SetInt("Sound", 1);
            buttonSoundCancel.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the AudioSource's enabled flag on every fixed step rather than only when musicEnable
    /// changes, so a change to the static flag from anywhere takes effect within one step.
    /// Disabling the component stops its playback.
    /// </summary>
    private void checkSoundAndMusicState()
    {
        // GetComponent returns the first AudioSource on this object; if there is none, the enabled
        // assignment throws on every step.
        if (musicEnable)
        {
            GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            GetComponent<AudioSource>().enabled = false;
        }
    }

}

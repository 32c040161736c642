/*
 * Sets up the help screen for the game mode chosen earlier in Constants.SELECTED_GAMEMODE. Start
 * looks up three cup-threshold labels and five image/text pairs by tag. It hides every pair, then
 * shows only the pair for the selected mode and writes that mode's copper, plate and gold
 * thresholds into the cup labels. Nothing runs after Start, so the screen reflects the mode as it
 * was when the scene started.
 */
using UnityEngine;
using UnityEngine.UI;

public class helpScreenManager : MonoBehaviour
{

    /// <summary>
    /// Labels for the three cup thresholds; Start overwrites their text for each mode.
    /// </summary>
    Text ui_helpscreen_coppercup_text;
    Text ui_helpscreen_platecup_text;
    Text ui_helpscreen_goldcup_text;

    /// <summary>
    /// One image per game mode, numbered in the same order as the switch cases below: 1 for Just
    /// Survive through 5 for Run Kid Run.
    /// </summary>
    UnityEngine.UI.Image ui_helpscreen_img_gamemode1;
    UnityEngine.UI.Image ui_helpscreen_img_gamemode2;
    UnityEngine.UI.Image ui_helpscreen_img_gamemode3;
    UnityEngine.UI.Image ui_helpscreen_img_gamemode4;
    UnityEngine.UI.Image ui_helpscreen_img_gamemode5;
    /// <summary>
    /// Description texts paired with the images above by number; each pair is shown or hidden
    /// together.
    /// </summary>
    Text ui_helpscreen_txt_gamemode1;
    Text ui_helpscreen_txt_gamemode2;
    Text ui_helpscreen_txt_gamemode3;
    Text ui_helpscreen_txt_gamemode4;
    Text ui_helpscreen_txt_gamemode5;


    // Start is called before the first frame update
    void Start()
    {
        // Each tag must be on an object present in the scene when Start runs; if the lookup finds
        // nothing, the chained GetComponent call throws and the rest of the setup is skipped.
        ui_helpscreen_coppercup_text = GameObject.FindGameObjectWithTag("ui_helpscreen_coppercup_text").GetComponent<Text>();
        ui_helpscreen_platecup_text = GameObject.FindGameObjectWithTag("ui_helpscreen_platecup_text").GetComponent<Text>();
        ui_helpscreen_goldcup_text = GameObject.FindGameObjectWithTag("ui_helpscreen_goldcup_text").GetComponent<Text>();

        ui_helpscreen_img_gamemode1 = GameObject.FindGameObjectWithTag("ui_helpscreen_img_gamemode1").GetComponent<UnityEngine.UI.Image>();
        ui_helpscreen_img_gamemode2 = GameObject.FindGameObjectWithTag("ui_helpscreen_img_gamemode2").GetComponent<UnityEngine.UI.Image>();
        ui_helpscreen_img_gamemode3 = GameObject.FindGameObjectWithTag("ui_helpscreen_img_gamemode3").GetComponent<UnityEngine.UI.Image>();
        ui_helpscreen_img_gamemode4 = GameObject.FindGameObjectWithTag("ui_helpscreen_img_gamemode4").GetComponent<UnityEngine.UI.Image>();
        ui_helpscreen_img_gamemode5 = GameObject.FindGameObjectWithTag("ui_helpscreen_img_gamemode5").GetComponent<UnityEngine.UI.Image>();

        ui_helpscreen_txt_gamemode1 = GameObject.FindGameObjectWithTag("ui_helpscreen_txt_gamemode1").GetComponent<Text>();
        ui_helpscreen_txt_gamemode2 = GameObject.FindGameObjectWithTag("ui_helpscreen_txt_gamemode2").GetComponent<Text>();
        ui_helpscreen_txt_gamemode3 = GameObject.FindGameObjectWithTag("ui_helpscreen_txt_gamemode3").GetComponent<Text>();
        ui_helpscreen_txt_gamemode4 = GameObject.FindGameObjectWithTag("ui_helpscreen_txt_gamemode4").GetComponent<Text>();
        ui_helpscreen_txt_gamemode5 = GameObject.FindGameObjectWithTag("ui_helpscreen_txt_gamemode5").GetComponent<Text>();

        // Hiding every image and text first means exactly one mode's pair is visible afterwards;
        // if the selected mode matches no case, all ten stay hidden and the cup labels keep their
        // scene text.
        ui_helpscreen_img_gamemode1.enabled = false;
        ui_helpscreen_img_gamemode2.enabled = false;
        ui_helpscreen_img_gamemode3.enabled = false;
        ui_helpscreen_img_gamemode4.enabled = false;
        ui_helpscreen_img_gamemode5.enabled = false;

        ui_helpscreen_txt_gamemode1.enabled = false;
        ui_helpscreen_txt_gamemode2.enabled = false;
        ui_helpscreen_txt_gamemode3.enabled = false;
        ui_helpscreen_txt_gamemode4.enabled = false;
        ui_helpscreen_txt_gamemode5.enabled = false;

        switch (Constants.SELECTED_GAMEMODE)
        {
            case Constants.GAMEMODE_JUSTSURVIVE:
                ui_helpscreen_img_gamemode1.enabled = true;
                ui_helpscreen_txt_gamemode1.enabled = true;

                // Only this mode's thresholds carry the trailing two apostrophes; the other modes
                // show plain counts.
                ui_helpscreen_coppercup_text.text = "100''";
                ui_helpscreen_platecup_text.text = "400''";
                ui_helpscreen_goldcup_text.text = "800''";
                break;
            case Constants.GAMEMODE_TAKEALLYOUCAN:
                ui_helpscreen_img_gamemode2.enabled = true;
                ui_helpscreen_txt_gamemode2.enabled = true;

                ui_helpscreen_coppercup_text.text = "20";
                ui_helpscreen_platecup_text.text = "60";
                ui_helpscreen_goldcup_text.text = "100";
                break;
            case Constants.GAMEMODE_CHOPPERRAMPAGE:
                ui_helpscreen_img_gamemode3.enabled = true;
                ui_helpscreen_txt_gamemode3.enabled = true;

                // Chopper Rampage and Land Fury share the same 15 / 30 / 60 thresholds.
                ui_helpscreen_coppercup_text.text = "15";
                ui_helpscreen_platecup_text.text = "30";
                ui_helpscreen_goldcup_text.text = "60";
                break;
            case Constants.GAMEMODE_LANDFURY:
                ui_helpscreen_img_gamemode4.enabled = true;
                ui_helpscreen_txt_gamemode4.enabled = true;

                ui_helpscreen_coppercup_text.text = "15";
                ui_helpscreen_platecup_text.text = "30";
                ui_helpscreen_goldcup_text.text = "60";
                break;
            case Constants.GAMEMODE_RUNKIDRUN:
                ui_helpscreen_img_gamemode5.enabled = true;
                ui_helpscreen_txt_gamemode5.enabled = true;

                ui_helpscreen_coppercup_text.text = "20";
                ui_helpscreen_platecup_text.text = "40";
                ui_helpscreen_goldcup_text.text = "80";
                break;

        }
    }
}

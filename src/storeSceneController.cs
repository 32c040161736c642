/*
 * Sets up the store screen from saved preferences and then animates its panels into place. Start
 * looks up tagged UI objects, shows the preview sprite for the equipped skin and places the item
 * grid. It also writes the coin and item counts and switches each skin's bought badge on or off.
 * After that, FixedUpdate widens the hologram and grid list together until both reach full scale.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class storeSceneController : MonoBehaviour {
    bool hologramOnPlace; // if ui is on place

    GameObject ui_storescene_gridlistcontent;
    Text ui_storescene_coinvalue;
    Text ui_storescene_shieldbutton_itemquatity;
    Text ui_storescene_lifebutton_itemquatity;
    Text ui_storescene_airattackbutton_itemquatity;
    Text ui_storescene_landattackbutton_itemquatity;


    Image ui_storescene_skin0button_bought;
    Image ui_storescene_skin1button_bought;
    Image ui_storescene_skin2button_bought;
    Image ui_storescene_skin3button_bought;
    Image ui_storescene_skin4button_bought;
    Image ui_storescene_skinpreview;

    // Use this for initialization
    void Start () {
        // STORE SCENE SKIN PREVIEW INITIALIZE
        ui_storescene_skinpreview = GameObject.FindGameObjectWithTag("ui_storeScene_skinpreview").GetComponent<Image>();
        // Only values 0 to 4 load a preview. Any other value leaves the preview image's own sprite
        // showing.
        switch (Constants.EQUIPED_SKIN) {
            case 0:
                ui_storescene_skinpreview.overrideSprite = Resources.Load<Sprite>("Store/preview_image_skin0");
                break;
            case 1:
                ui_storescene_skinpreview.overrideSprite = Resources.Load<Sprite>("Store/preview_image_skin1");
                break;
            case 2:
                ui_storescene_skinpreview.overrideSprite = Resources.Load<Sprite>("Store/preview_image_skin2");
                break;
            case 3:
                ui_storescene_skinpreview.overrideSprite = Resources.Load<Sprite>("Store/preview_image_skin3");
                break;
            case 4:
                ui_storescene_skinpreview.overrideSprite = Resources.Load<Sprite>("Store/preview_image_skin4");
                break;
        }


        // STORE SCENE UI GRID LIST POSITION INITIALIZE
        ui_storescene_gridlistcontent = GameObject.FindGameObjectWithTag("ui_storeScene_gridlistcontent");
        // This resets the scroll content to the same starting offset each time the scene starts.
        ui_storescene_gridlistcontent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-120f, -440f);
        

        // UI COIN AND INVENTORY ITEM LOOKUP
        ui_storescene_coinvalue = GameObject.FindGameObjectWithTag("ui_storeScene_coinValue").GetComponent<Text>();
        // Each tag must exist in the scene. FindGameObjectWithTag returns null for a missing tag,
        // and the GetComponent call on it then throws, which stops the rest of Start.
        ui_storescene_shieldbutton_itemquatity = GameObject.FindGameObjectWithTag("ui_storeScene_shieldbutton_itemquantity").GetComponent<Text>();
        ui_storescene_lifebutton_itemquatity = GameObject.FindGameObjectWithTag("ui_storeScene_lifeButton_itemquantity").GetComponent<Text>();
        ui_storescene_landattackbutton_itemquatity = GameObject.FindGameObjectWithTag("ui_storeScene_landattackbutton_itemquantity").GetComponent<Text>();


        // SKINS BOUGHT LOOKUP
        ui_storescene_skin0button_bought = GameObject.FindGameObjectWithTag("ui_storeScene_skin0button_itembought").GetComponent<Image>();
        ui_storescene_skin1button_bought = GameObject.FindGameObjectWithTag("ui_storeScene_skin1button_itembought").GetComponent<Image>();
        ui_storescene_skin2button_bought = GameObject.FindGameObjectWithTag("ui_storeScene_skin2button_itembought").GetComponent<Image>();
        ui_storescene_skin3button_bought = GameObject.FindGameObjectWithTag("ui_storeScene_skin3button_itembought").GetComponent<Image>();
        ui_storescene_skin4button_bought = GameObject.FindGameObjectWithTag("ui_storeScene_skin4button_itembought").GetComponent<Image>();


        // UI COIN AND INVENTORY ITEM INITIALIZE
        ui_storescene_coinvalue.text = PlayerPrefs.GetInt("coins").ToString();
        ui_storescene_shieldbutton_itemquatity.text = "x" + PlayerPrefs.GetInt("item_shields").ToString();
        ui_storescene_lifebutton_itemquatity.text = "x" + PlayerPrefs.GetInt("item_lives").ToString();
        ui_storescene_landattackbutton_itemquatity.text = "x" + PlayerPrefs.GetInt("item_landattack").ToString();


        // SKINS ARE BOUGHT INITIALIZE
        ui_storescene_skin0button_bought.enabled = true;
        if (PlayerPrefs.GetInt("item_skin1") == 0) {
            ui_storescene_skin1button_bought.enabled = false;
        } else {
            ui_storescene_skin1button_bought.enabled = true;
        }
        if (PlayerPrefs.GetInt("item_skin2") == 0) {
            ui_storescene_skin2button_bought.enabled = false;
        } else {
            ui_storescene_skin2button_bought.enabled = true;
        }
        if (PlayerPrefs.GetInt("item_skin3") == 0) {
            ui_storescene_skin3button_bought.enabled = false;
        } else {
            ui_storescene_skin3button_bought.enabled = true;
        }
        if (PlayerPrefs.GetInt("item_skin4") == 0) {
            ui_storescene_skin4button_bought.enabled = false;
        } else {
            ui_storescene_skin4button_bought.enabled = true;
        }
    }
	
	void FixedUpdate () {
		// Each fixed step adds 0.05 to the hologram's x scale while it is below 1, so growing from
		// 0 takes about 20 steps. The y scale is held at 1 throughout.
		if (GameObject.FindGameObjectWithTag("ui_mainmenu_btn_hologram").GetComponent<Transform>().localScale.x < 1.0f) {
            GameObject.FindGameObjectWithTag("ui_mainmenu_btn_hologram").GetComponent<Transform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("ui_mainmenu_btn_hologram").GetComponent<Transform>().localScale.x + 0.05f, 1.0f);
            // The grid list grows by the same amount but is checked only through the hologram's
            // scale, so both stay in step only if they start at the same width.
            GameObject.FindGameObjectWithTag("ui_storeScene_gridlist").GetComponent<Transform>().localScale = new Vector2(GameObject.FindGameObjectWithTag("ui_storeScene_gridlist").GetComponent<Transform>().localScale.x + 0.05f, 1.0f);

        } else {
            // Once the hologram reaches full width, this branch runs on every later fixed step and
            // pins both scales to 1. Because a Vector2 is assigned, z becomes 0.
            GameObject.FindGameObjectWithTag("ui_mainmenu_btn_hologram").GetComponent<Transform>().localScale = new Vector2(1f, 1f);
            GameObject.FindGameObjectWithTag("ui_storeScene_gridlist").GetComponent<Transform>().localScale = new Vector2(1f, 1f);
            hologramOnPlace = true;
        }
    }
}

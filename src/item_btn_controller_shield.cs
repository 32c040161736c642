/*
 * Game-screen button for the stored shield item: it shows the saved count, stays clickable while
 * the Player's shield is off, and on click spends one item and turns the shield on through
 * setShieldOn(0).
 */
using UnityEngine;
using UnityEngine.UI;

public class item_btn_controller_shield : MonoBehaviour
{
    Text ui_btn_item_shield_quantity;
    GameObject player;

    void Start()
    {
        ui_btn_item_shield_quantity = GameObject.FindGameObjectWithTag("ui_gamescreen_btn_itemshield_quantity").GetComponent<Text>();
        // Start may find no Player yet; Update and click retry the lookup while it is null.
        player = GameObject.FindGameObjectWithTag("Player");
        ui_btn_item_shield_quantity.text = PlayerPrefs.GetInt("item_shields").ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if (LevelManager.levelState == LevelManager.LevelState.Running)
        {
            if (player == null)
                player = GameObject.FindGameObjectWithTag("Player");
            else
            {
                // Disabling the button while a shield is on keeps a press from spending an item on
                // an active shield.
                if (!player.GetComponent<Player>().isShieldOn())
                    GetComponent<Button>().interactable = true;
                else
                    GetComponent<Button>().interactable = false;
            }
        }
    }

    public void click()
    {
        if (PlayerPrefs.GetInt("item_shields") > 0)
        {
            PlayerPrefs.SetInt("item_shields", PlayerPrefs.GetInt("item_shields") - 1);
            ui_btn_item_shield_quantity.text = PlayerPrefs.GetInt("item_shields").ToString();
            if (player == null)
                player = GameObject.FindGameObjectWithTag("Player");
            player.GetComponent<Player>().setShieldOn(0);
        }
    }
}

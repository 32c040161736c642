/*
 * Game-screen button for the stored life item: it shows the saved count, is interactable while the
 * level runs and the Player has fewer than 3 lives, and on click spends one item to recharge the
 * Player's life.
 */
using UnityEngine;
using UnityEngine.UI;

public class item_btn_controller_life : MonoBehaviour
{
    Text ui_btn_item_life_quantity;
    GameObject player;

    void Start()
    {
        ui_btn_item_life_quantity = GameObject.FindGameObjectWithTag("ui_gamescreen_btn_itemlife_quantity").GetComponent<Text>();
        ui_btn_item_life_quantity.text = PlayerPrefs.GetInt("item_lives").ToString();
    }

    void Update()
    {
        // Outside the Running state the button's interactable flag is left as it was; the Player
        // is looked up lazily because it may not exist yet.
        if (LevelManager.levelState == LevelManager.LevelState.Running)
        {
            if (player == null)
                player = GameObject.FindGameObjectWithTag("Player");
            else
            {
                if (player.GetComponent<Player>().getLife() < 3)
                    GetComponent<Button>().interactable = true;
                else
                    GetComponent<Button>().interactable = false;
            }
        }
    }

    public void click()
    {
        if (PlayerPrefs.GetInt("item_lives") > 0)
        {
            PlayerPrefs.SetInt("item_lives", PlayerPrefs.GetInt("item_lives") - 1);
            ui_btn_item_life_quantity.text = PlayerPrefs.GetInt("item_lives").ToString();
            // Update only finds the Player while running, so a press before that looks it up here.
            if (player == null)
                player = GameObject.FindGameObjectWithTag("Player");
            player.GetComponent<Player>().rechargeLife();
        }
    }
}

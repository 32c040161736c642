/*
 * Game-screen button that spends one stored land-attack item per press: it shows the saved count,
 * and on click decrements it, sets Constants.BFBOMBSHOT and spawns the bomb prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class item_btn_controller_bomb : MonoBehaviour
{
    Text ui_btn_item_bomb_quantity;
    public GameObject bfbombPrefab;

    void Start()
    {
        ui_btn_item_bomb_quantity = GameObject.FindGameObjectWithTag("ui_gamescreen_btn_itembomb_quantity").GetComponent<Text>();
        ui_btn_item_bomb_quantity.text = PlayerPrefs.GetInt("item_landattack").ToString();
    }

    public void click()
    {
        // With a stored count of zero or less, a press does nothing.
        if (PlayerPrefs.GetInt("item_landattack") > 0)
        {
            Constants.BFBOMBSHOT = true;
            PlayerPrefs.SetInt("item_landattack", PlayerPrefs.GetInt("item_landattack") - 1);
            ui_btn_item_bomb_quantity.text = PlayerPrefs.GetInt("item_landattack").ToString();
            Instantiate(bfbombPrefab, new Vector3(0, 410, 1), transform.rotation);
        }
    }
}

/*
 * Prepares saved progress and then drives a fade. Start writes a zero default for every
 * PlayerPrefs key of coins, items, skins, game-mode cups and unlock flags, and scores, but only
 * where the key is missing. It then copies the stored skin choice into Constants.EQUIPED_SKIN for
 * other scripts to read. Update waits about four seconds before asking for Fading, which sets the
 * fadeOut Animator's state parameter.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompanyLogoController : MonoBehaviour
{
    public Animator fadeOut;
    public Image black;

    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        timer = 0;

        //Money Systeme
        if (!PlayerPrefs.HasKey("coins"))
        {
            PlayerPrefs.SetInt("coins", 0);
        }

        //Item Systeme
        if (!PlayerPrefs.HasKey("item_shields"))
        {
            PlayerPrefs.SetInt("item_shields", 0);
        }
        if (!PlayerPrefs.HasKey("item_airattack"))
        {
            PlayerPrefs.SetInt("item_airattack", 0);
        }
        if (!PlayerPrefs.HasKey("item_landattack"))
        {
            PlayerPrefs.SetInt("item_landattack", 0);
        }
        if (!PlayerPrefs.HasKey("item_lives"))
        {
            PlayerPrefs.SetInt("item_lives", 0);
        }
        if (!PlayerPrefs.HasKey("item_skin1"))
        {
            PlayerPrefs.SetInt("item_skin1", 0);
        }
        if (!PlayerPrefs.HasKey("item_skin2"))
        {
            PlayerPrefs.SetInt("item_skin2", 0);
        }
        if (!PlayerPrefs.HasKey("item_skin3"))
        {
            PlayerPrefs.SetInt("item_skin3", 0);
        }
        if (!PlayerPrefs.HasKey("item_skin4"))
        {
            PlayerPrefs.SetInt("item_skin4", 0);
        }

        if (!PlayerPrefs.HasKey("equip_skin"))
        {
            PlayerPrefs.SetInt("equip_skin", 0);
        }
        // Only values 0 to 4 are copied; any other stored value leaves Constants.EQUIPED_SKIN
        // unchanged.
        switch (PlayerPrefs.GetInt("equip_skin"))
        {
            case 0: Constants.EQUIPED_SKIN = 0; break;
            case 1: Constants.EQUIPED_SKIN = 1; break;
            case 2: Constants.EQUIPED_SKIN = 2; break;
            case 3: Constants.EQUIPED_SKIN = 3; break;
            case 4: Constants.EQUIPED_SKIN = 4; break;
        }

        // gamemod1 gets cup keys but no _enable key, unlike modes 2 to 5.
        if (!PlayerPrefs.HasKey("gamemod1_cup1"))
        {
            PlayerPrefs.SetInt("gamemod1_cup1", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod1_cup2"))
        {
            PlayerPrefs.SetInt("gamemod1_cup2", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod1_cup3"))
        {
            PlayerPrefs.SetInt("gamemod1_cup3", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod2_cup1"))
        {
            PlayerPrefs.SetInt("gamemod2_cup1", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod2_cup2"))
        {
            PlayerPrefs.SetInt("gamemod2_cup2", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod2_cup3"))
        {
            PlayerPrefs.SetInt("gamemod2_cup3", 0);
        }
        // The _enable flags for modes 2 to 5 start at 0 on a fresh save.
        if (!PlayerPrefs.HasKey("gamemod2_enable"))
        {
            PlayerPrefs.SetInt("gamemod2_enable", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod3_cup1"))
        {
            PlayerPrefs.SetInt("gamemod3_cup1", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod3_cup2"))
        {
            PlayerPrefs.SetInt("gamemod3_cup2", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod3_cup3"))
        {
            PlayerPrefs.SetInt("gamemod3_cup3", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod3_enable"))
        {
            PlayerPrefs.SetInt("gamemod3_enable", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod4_cup1"))
        {
            PlayerPrefs.SetInt("gamemod4_cup1", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod4_cup2"))
        {
            PlayerPrefs.SetInt("gamemod4_cup2", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod4_cup3"))
        {
            PlayerPrefs.SetInt("gamemod4_cup3", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod4_enable"))
        {
            PlayerPrefs.SetInt("gamemod4_enable", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod5_cup1"))
        {
            PlayerPrefs.SetInt("gamemod5_cup1", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod5_cup2"))
        {
            PlayerPrefs.SetInt("gamemod5_cup2", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod5_cup3"))
        {
            PlayerPrefs.SetInt("gamemod5_cup3", 0);
        }
        if (!PlayerPrefs.HasKey("gamemod5_enable"))
        {
            PlayerPrefs.SetInt("gamemod5_enable", 0);
        }

        if (!PlayerPrefs.HasKey("TimeScore"))
        {
            PlayerPrefs.SetInt("TimeScore", 0);
        }
        if (!PlayerPrefs.HasKey("PersonScore"))
        {
            PlayerPrefs.SetInt("PersonScore", 0);
        }
        if (!PlayerPrefs.HasKey("ChopperScore"))
        {
            PlayerPrefs.SetInt("ChopperScore", 0);
        }
        if (!PlayerPrefs.HasKey("TankScore"))
        {
            PlayerPrefs.SetInt("TankScore", 0);
        }
        if (!PlayerPrefs.HasKey("KidScore"))
        {
            PlayerPrefs.SetInt("KidScore", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {

        // timer adds real frame time; once it passes 4 s the fade is requested and the timer
        // restarts, so the request recurs about every 4 s while this object exists.
        timer += Time.deltaTime;

        if(timer > 4)
        {
            StartCoroutine("Fading");
            timer = 0;
        }
    }

    void Fading()
    {
        // Sets the fadeOut Animator's integer parameter "state" to 1, which its transitions can
        // read.
        fadeOut.SetInteger("state", 1);
    }
}

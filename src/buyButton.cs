/*
 * Runs the store's buy action: a click spends saved coins on whichever store entry is currently
 * highlighted. Selection is read from each item button's Image color, which itemController sets to
 * opaque white for the tapped entry. Prices come from the text of each item's panel label, and
 * coins, item counts and skin unlocks are kept in PlayerPrefs. Start must run before click, since
 * it caches the labels and markers by tag. After a skin purchase it enables that skin's bought
 * marker and swaps buy for equip, the same marker itemController checks later.
 */
using UnityEngine;
using UnityEngine.UI;

public class buyButton : MonoBehaviour
{
	/// <summary>
	/// Store entries whose Image color marks the selection, assigned in the Inspector; by the
	/// branches in click, 1 to 3 are shields, lives and land attack, and 5 to 8 are skins 1 to 4.
	/// </summary>
	public Button itemButton1;
	public Button itemButton2;
	public Button itemButton3;
	public Button itemButton5;
	public Button itemButton6;
	public Button itemButton7;
	public Button itemButton8;
	/// <summary>
	/// Header label showing the saved coin balance; it is rewritten after each purchase.
	/// </summary>
	private Text ui_storescene_coinvalue;
	/// <summary>
	/// Count labels, shown as "x" followed by the saved quantity.
	/// </summary>
	private Text ui_storescene_shieldbutton_itemquatity;
	private Text ui_storescene_lifebutton_itemquatity;
	private Text ui_storescene_airattackbutton_itemquatity;
	private Text ui_storescene_landattackbutton_itemquatity;
	/// <summary>
	/// Per-skin bought markers; enabling one is what tells itemController that the skin is owned.
	/// </summary>
	private Image ui_storescene_skin1button_bought;
	private Image ui_storescene_skin2button_bought;
	private Image ui_storescene_skin3button_bought;
	private Image ui_storescene_skin4button_bought;
	/// <summary>
	/// Price labels; click parses their text as the cost, so each must hold a plain integer or
	/// int.Parse throws and click stops before the later checks.
	/// </summary>
	private Text ui_storescene_shieldpanel_coinvalue;
	private Text ui_storescene_lifepanel_coinvalue;
	private Text ui_storescene_airattackpanel_coinvalue;
	private Text ui_storescene_landattackpanel_coinvalue;
	private Text ui_storescene_skin1panel_coinvalue;
	private Text ui_storescene_skin2panel_coinvalue;
	private Text ui_storescene_skin3panel_coinvalue;
	private Text ui_storescene_skin4panel_coinvalue;
	// Use this for initialization
	void Start ()
	{
		// Sound is on only when the saved flag is exactly 1; a missing key reads as 0, so audio
		// starts muted.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			this.GetComponent<AudioSource> ().mute = false;
		} else {
			this.GetComponent<AudioSource> ().mute = true;
		}
		
	
		// Each lookup returns one object with the tag; if none exists it returns null, the
		// GetComponent call throws, and Start ends early with the later fields unset.
		ui_storescene_coinvalue = GameObject.FindGameObjectWithTag ("ui_storeScene_coinValue").GetComponent<Text> ();
		ui_storescene_shieldbutton_itemquatity = GameObject.FindGameObjectWithTag ("ui_storeScene_shieldbutton_itemquantity").GetComponent<Text> ();
		ui_storescene_lifebutton_itemquatity = GameObject.FindGameObjectWithTag ("ui_storeScene_lifeButton_itemquantity").GetComponent<Text> ();
		ui_storescene_landattackbutton_itemquatity = GameObject.FindGameObjectWithTag ("ui_storeScene_landattackbutton_itemquantity").GetComponent<Text> ();
		
		ui_storescene_skin1button_bought = GameObject.FindGameObjectWithTag ("ui_storeScene_skin1button_itembought").GetComponent<Image> ();
		ui_storescene_skin2button_bought = GameObject.FindGameObjectWithTag ("ui_storeScene_skin2button_itembought").GetComponent<Image> ();
		ui_storescene_skin3button_bought = GameObject.FindGameObjectWithTag ("ui_storeScene_skin3button_itembought").GetComponent<Image> ();
		ui_storescene_skin4button_bought = GameObject.FindGameObjectWithTag ("ui_storeScene_skin4button_itembought").GetComponent<Image> ();
		
		ui_storescene_shieldpanel_coinvalue = GameObject.FindGameObjectWithTag ("ui_storeScene_shieldpanel_coinvalue").GetComponent<Text> ();
		ui_storescene_lifepanel_coinvalue = GameObject.FindGameObjectWithTag ("ui_storeScene_lifepanel_coinvalue").GetComponent<Text> ();
		ui_storescene_landattackpanel_coinvalue = GameObject.FindGameObjectWithTag ("ui_storeScene_landattackpanel_coinvalue").GetComponent<Text> ();
		ui_storescene_skin1panel_coinvalue = GameObject.FindGameObjectWithTag ("ui_storeScene_skin1panel_coinvalue").GetComponent<Text> ();
		ui_storescene_skin2panel_coinvalue = GameObject.FindGameObjectWithTag ("ui_storeScene_skin2panel_coinvalue").GetComponent<Text> ();
		ui_storescene_skin3panel_coinvalue = GameObject.FindGameObjectWithTag ("ui_storeScene_skin3panel_coinvalue").GetComponent<Text> ();
		ui_storescene_skin4panel_coinvalue = GameObject.FindGameObjectWithTag ("ui_storeScene_skin4panel_coinvalue").GetComponent<Text> ();


		
	}

	
	public void click ()
	{
		// The click sound plays before any check, so it sounds even when nothing is bought.
		this.GetComponent<AudioSource> ().Play ();
		
		
		// Buys only when the shield entry is opaque white and its price does not exceed the
		// balance; equality is allowed, so price 50 with 50 coins leaves 0.
		if (this.itemButton1.GetComponent<Image>().color == new Color (1, 1, 1, 1) && int.Parse(this.ui_storescene_shieldpanel_coinvalue.text) <= PlayerPrefs.GetInt("coins")) {
			//increment powerup
			PlayerPrefs.SetInt ("item_shields", PlayerPrefs.GetInt ("item_shields") + 1);
			//decrement coins
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")- int.Parse(this.ui_storescene_shieldpanel_coinvalue.text));
			//update quantity and coins
			this.ui_storescene_coinvalue.text = PlayerPrefs.GetInt("coins").ToString();
			// Example: balance 120, price 50 and 2 shields held give a balance of 70 and the label
			// x3; a first purchase goes from 0 to x1 because a missing key reads as 0.
			this.ui_storescene_shieldbutton_itemquatity.text = "x" + PlayerPrefs.GetInt("item_shields").ToString(); 
			
			
			
		}

		// The checks are separate ifs rather than else-ifs, and each rereads the balance, so a
		// purchase above lowers the coins this check compares against.
		if (this.itemButton2.GetComponent<Image>().color == new Color (1, 1, 1, 1) && int.Parse(this.ui_storescene_lifepanel_coinvalue.text) <= PlayerPrefs.GetInt("coins")) {
			//increment powerup
			PlayerPrefs.SetInt ("item_lives", PlayerPrefs.GetInt ("item_lives") + 1);
			//decrement coins
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")- int.Parse(this.ui_storescene_lifepanel_coinvalue.text));
			//update quantity and coins
			this.ui_storescene_coinvalue.text = PlayerPrefs.GetInt("coins").ToString();
			this.ui_storescene_lifebutton_itemquatity.text = "x" + PlayerPrefs.GetInt("item_lives").ToString();
			
			
			
		}

		// Land attack follows the same steps, saved under item_landattack.
		if (this.itemButton3.GetComponent<Image>().color == new Color (1, 1, 1, 1) && int.Parse(this.ui_storescene_landattackpanel_coinvalue.text) <= PlayerPrefs.GetInt("coins")) {
			//increment powerup
			PlayerPrefs.SetInt ("item_landattack", PlayerPrefs.GetInt ("item_landattack") + 1);
			//decrement coins
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")- int.Parse(this.ui_storescene_landattackpanel_coinvalue.text));
			//update quantity and coins
			this.ui_storescene_coinvalue.text = PlayerPrefs.GetInt("coins").ToString();
			this.ui_storescene_landattackbutton_itemquatity.text = "x" + PlayerPrefs.GetInt("item_landattack").ToString(); 
			
			
			
		}
		
		//skins------------------------------------------------------------------
		if (this.itemButton5.GetComponent<Image>().color == new Color (1, 1, 1, 1)) {
			// Skin 1 parses its price once and reuses it for both the check and the charge; the
			// value is also written to the Unity console.
			int price=int.Parse(this.ui_storescene_skin1panel_coinvalue.text);
			Debug.Log(price);
			// Skins are saved as an unlock flag of 1 rather than a count.
			if (price<=PlayerPrefs.GetInt("coins")) {
				//unlock skin
				PlayerPrefs.SetInt("item_skin1",1);
				//decrement coins
				PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")-price);
				//update quantity and coins
				this.ui_storescene_coinvalue.text = PlayerPrefs.GetInt("coins").ToString();
				// Enabling the marker is the owned state that itemController reads when this skin
				// is selected again.
				this.ui_storescene_skin1button_bought.enabled=true;
				
				// Once owned, the skin can only be equipped, matching what itemController sets for
				// a bought skin.
				GameObject.FindGameObjectWithTag("ui_storeScene_buybutton").GetComponent<Button>().interactable=false;
				GameObject.FindGameObjectWithTag("ui_storeScene_equipbutton").GetComponent<Button>().interactable=true;
			}
		}
		

		// Skins 2 to 4 repeat the skin 1 steps but parse the price text twice, once for the check
		// and once for the charge.
		if (this.itemButton6.GetComponent<Image>().color == new Color (1, 1, 1, 1) && int.Parse(this.ui_storescene_skin2panel_coinvalue.text) <= PlayerPrefs.GetInt("coins")) {
			//unlock skin
			PlayerPrefs.SetInt("item_skin2",1);
			//decrement coins
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")- int.Parse(this.ui_storescene_skin2panel_coinvalue.text));
			//update quantity and coins
			this.ui_storescene_coinvalue.text = PlayerPrefs.GetInt("coins").ToString();
			this.ui_storescene_skin2button_bought.enabled=true;
			
			GameObject.FindGameObjectWithTag("ui_storeScene_buybutton").GetComponent<Button>().interactable=false;
			GameObject.FindGameObjectWithTag("ui_storeScene_equipbutton").GetComponent<Button>().interactable=true;
		}
		

		if (this.itemButton7.GetComponent<Image>().color == new Color (1, 1, 1, 1) && int.Parse(this.ui_storescene_skin3panel_coinvalue.text) <= PlayerPrefs.GetInt("coins")) {
			//unlock skin
			PlayerPrefs.SetInt("item_skin3",1);
			//decrement coins
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")- int.Parse(this.ui_storescene_skin3panel_coinvalue.text));
			//update quantity and coins
			this.ui_storescene_coinvalue.text = PlayerPrefs.GetInt("coins").ToString();
			this.ui_storescene_skin3button_bought.enabled=true;
			
			GameObject.FindGameObjectWithTag("ui_storeScene_buybutton").GetComponent<Button>().interactable=false;
			GameObject.FindGameObjectWithTag("ui_storeScene_equipbutton").GetComponent<Button>().interactable=true;
		}
		

		// itemButton8 maps to skin 4 and its marker and flag.
		if (this.itemButton8.GetComponent<Image>().color == new Color (1, 1, 1, 1) && int.Parse(this.ui_storescene_skin4panel_coinvalue.text) <= PlayerPrefs.GetInt("coins")) {
			//unlock skin
			PlayerPrefs.SetInt("item_skin4",1);
			//decrement coins
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")- int.Parse(this.ui_storescene_skin4panel_coinvalue.text));
			//update quantity and coins
			this.ui_storescene_coinvalue.text = PlayerPrefs.GetInt("coins").ToString();
			this.ui_storescene_skin4button_bought.enabled=true;
			
			GameObject.FindGameObjectWithTag("ui_storeScene_buybutton").GetComponent<Button>().interactable=false;
			GameObject.FindGameObjectWithTag("ui_storeScene_equipbutton").GetComponent<Button>().interactable=true;
		}
		
	}
}

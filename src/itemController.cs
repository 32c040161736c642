/*
 * Handles a tap on one store entry by marking that entry as selected and setting which of the buy
 * and equip buttons can be pressed. Selection is stored only as Image color: opaque white for the
 * tapped button and half-transparent white for the seven others. buyButton and equipButton read
 * that color to decide what to buy or equip. The buy/equip choice follows the tapped button's tag,
 * and for paid skins it reads the bought marker that buyButton enables after a purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class itemController : MonoBehaviour
{
	/// <summary>
	/// The button this controller belongs to; its tag selects the branch in checkOptions.
	/// </summary>
	public Button thisButton;
	/// <summary>
	/// The other entries, dimmed on each tap; thisButton must not be among them, or the dimming
	/// that runs after it would leave it at 0.5 alpha.
	/// </summary>
	public Button itemButton1;
	public Button itemButton2;
	public Button itemButton3;
	public Button itemButton4;
	public Button itemButton5;
	public Button itemButton6;
	public Button itemButton7;
	
	
	
	public void click ()
	{
		// Opaque white is the exact color that buyButton and equipButton test for.
		thisButton.GetComponent<Image>().color = new Color (1, 1, 1, 1);
		this.itemButton1.GetComponent<Image>().color = new Color (1, 1, 1, 0.5f);
		this.itemButton2.GetComponent<Image>().color = new Color (1, 1, 1, 0.5f);
		this.itemButton3.GetComponent<Image>().color = new Color (1, 1, 1, 0.5f);
		this.itemButton4.GetComponent<Image>().color = new Color (1, 1, 1, 0.5f);
		this.itemButton5.GetComponent<Image>().color = new Color (1, 1, 1, 0.5f);
		this.itemButton6.GetComponent<Image>().color = new Color (1, 1, 1, 0.5f);
		this.itemButton7.GetComponent<Image>().color = new Color (1, 1, 1, 0.5f);
		// Runs after the colors change, though it reads only the tag and the bought markers.
		checkOptions ();
	}
	/// <summary>
	/// The buy and equip buttons are found by tag on every tap; a tag that matches no branch leaves
	/// both buttons as they were.
	/// </summary>
	void checkOptions(){
		
		// Consumables can always be bought and never equipped.
		if(this.thisButton.tag=="ui_storeScene_shieldbutton" || this.thisButton.tag=="ui_storeScene_lifebutton" || this.thisButton.tag=="ui_storeScene_landattackbutton")
		{
			GameObject.FindGameObjectWithTag("ui_storeScene_buybutton").GetComponent<Button>().interactable=true;
			GameObject.FindGameObjectWithTag("ui_storeScene_equipbutton").GetComponent<Button>().interactable=false;
		}
		
		
		else	if(this.thisButton.tag=="ui_storeScene_skin0button")
		{
			// Skin 0 needs no purchase, so only equip is offered.
			GameObject.FindGameObjectWithTag("ui_storeScene_buybutton").GetComponent<Button>().interactable=false;
			GameObject.FindGameObjectWithTag("ui_storeScene_equipbutton").GetComponent<Button>().interactable=true;
		}
		

		
		else	if(this.thisButton.tag=="ui_storeScene_skin1button")
		{
			// The bought marker's enabled state is the ownership record: owned skins offer equip,
			// others offer buy.
			if(GameObject.FindGameObjectWithTag("ui_storeScene_skin1button_itembought").GetComponent<Image>().enabled==true)
			{
				GameObject.FindGameObjectWithTag("ui_storeScene_buybutton").GetComponent<Button>().interactable=false;
				GameObject.FindGameObjectWithTag("ui_storeScene_equipbutton").GetComponent<Button>().interactable=true;
			}else{
				GameObject.FindGameObjectWithTag("ui_storeScene_buybutton").GetComponent<Button>().interactable=true;
				GameObject.FindGameObjectWithTag("ui_storeScene_equipbutton").GetComponent<Button>().interactable=false;
			}
		}
		
		else	if(this.thisButton.tag=="ui_storeScene_skin2button")
		{
			if(GameObject.FindGameObjectWithTag("ui_storeScene_skin2button_itembought").GetComponent<Image>().enabled==true)
			{
				GameObject.FindGameObjectWithTag("ui_storeScene_buybutton").GetComponent<Button>().interactable=false;
				GameObject.FindGameObjectWithTag("ui_storeScene_equipbutton").GetComponent<Button>().interactable=true;
			}else{
				GameObject.FindGameObjectWithTag("ui_storeScene_buybutton").GetComponent<Button>().interactable=true;
				GameObject.FindGameObjectWithTag("ui_storeScene_equipbutton").GetComponent<Button>().interactable=false;
			}
		}
		
		else	if(this.thisButton.tag=="ui_storeScene_skin3button")
		{
			if(GameObject.FindGameObjectWithTag("ui_storeScene_skin3button_itembought").GetComponent<Image>().enabled==true)
			{
				GameObject.FindGameObjectWithTag("ui_storeScene_buybutton").GetComponent<Button>().interactable=false;
				GameObject.FindGameObjectWithTag("ui_storeScene_equipbutton").GetComponent<Button>().interactable=true;
			}else{
				GameObject.FindGameObjectWithTag("ui_storeScene_buybutton").GetComponent<Button>().interactable=true;
				GameObject.FindGameObjectWithTag("ui_storeScene_equipbutton").GetComponent<Button>().interactable=false;
			}
		}
		
		else	if(this.thisButton.tag=="ui_storeScene_skin4button")
		{
			if(GameObject.FindGameObjectWithTag("ui_storeScene_skin4button_itembought").GetComponent<Image>().enabled==true)
			{
				GameObject.FindGameObjectWithTag("ui_storeScene_buybutton").GetComponent<Button>().interactable=false;
				GameObject.FindGameObjectWithTag("ui_storeScene_equipbutton").GetComponent<Button>().interactable=true;
			}else{
				GameObject.FindGameObjectWithTag("ui_storeScene_buybutton").GetComponent<Button>().interactable=true;
				GameObject.FindGameObjectWithTag("ui_storeScene_equipbutton").GetComponent<Button>().interactable=false;
			}
		}
		
		
	}
}

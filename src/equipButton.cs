/*
 * Equips the store entry that is highlighted when the equip button is clicked. Each skin button
 * whose Image is opaque white, the selection color itemController gives the tapped entry, maps to
 * a skin index from 0 to 4. That index is stored both in Constants.EQUIPED_SKIN and under the
 * equip_skin PlayerPrefs key, and the preview image switches to that skin's sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class equipButton : MonoBehaviour
{
	public Button itemButton4;
	public Button itemButton5;
	public Button itemButton6;
	public Button itemButton7;
	public Button itemButton8;
	private Image ui_storescene_skinpreview;
	

	void Start ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			this.GetComponent<AudioSource> ().mute = false;
		} else {
			this.GetComponent<AudioSource> ().mute = true;
		}
	}
	

	public void click ()
	{
		this.GetComponent<AudioSource> ().Play ();
		// The preview is looked up on every click rather than cached in Start.
		ui_storescene_skinpreview  = GameObject.FindGameObjectWithTag ("ui_storeScene_skinpreview").GetComponent<Image> ();
		
		// itemButton4 is skin 0, which itemController makes equippable without a purchase;
		// itemButton5 to itemButton8 map to skins 1 to 4.
		if (this.itemButton4.GetComponent<Image>().color == new Color (1, 1, 1, 1)) {
			Constants.EQUIPED_SKIN = 0;
			PlayerPrefs.SetInt("equip_skin",0);
			// Resources.Load reads the sprite from a Resources folder path, and overrideSprite
			// shows it without replacing the Image's own sprite.
			ui_storescene_skinpreview.overrideSprite=Resources.Load<Sprite>("Store/preview_image_skin0");
			
		}
		

		if (this.itemButton5.GetComponent<Image>().color == new Color (1, 1, 1, 1)) {
			Constants.EQUIPED_SKIN = 1;
			PlayerPrefs.SetInt("equip_skin",1);
			ui_storescene_skinpreview.overrideSprite=Resources.Load<Sprite>("Store/preview_image_skin1");
		}
		

		if (this.itemButton6.GetComponent<Image>().color == new Color (1, 1, 1, 1)) {
			Constants.EQUIPED_SKIN = 2;
			PlayerPrefs.SetInt("equip_skin",2);
			ui_storescene_skinpreview.overrideSprite=Resources.Load<Sprite>("Store/preview_image_skin2");
		}
		

		if (this.itemButton7.GetComponent<Image>().color == new Color (1, 1, 1, 1)) {
			Constants.EQUIPED_SKIN = 3;
			PlayerPrefs.SetInt("equip_skin",3);
			ui_storescene_skinpreview.overrideSprite=Resources.Load<Sprite>("Store/preview_image_skin3");
		}
		

		if (this.itemButton8.GetComponent<Image>().color == new Color (1, 1, 1, 1)) {
			Constants.EQUIPED_SKIN = 4;
			PlayerPrefs.SetInt("equip_skin",4);
			ui_storescene_skinpreview.overrideSprite=Resources.Load<Sprite>("Store/preview_image_skin4");
		}
		
	}
}

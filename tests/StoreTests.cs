/*
 * Opens the store with saved coins and items and checks the values it shows, buying and equipping,
 * the rule that a purchase needs the full price, and which button each selected item enables.
 */
using UnityEngine.UI;
using Xunit;

public class StoreTests : ScreenTest
{
    [Fact]
    public void StoreShowsProgressSellsEquipsAndGoesBack()
    {
        string shown = OpenStore("coins=1400", "item_shields=2", "item_skin2=1", "equip_skin=2");
        Assert.Contains("text=\"1400\"", Line(shown, "coinValue"));
        Assert.Contains("text=\"x2\"", Line(shown, "itemShieldQuantity"));
        Assert.Contains("image=off", Line(shown, "itemSkin1Bought"));
        Assert.Contains("image=on", Line(shown, "itemSkin2Bought"));
        Assert.Contains("sprite=preview_image_skin2", Line(shown, "skinPreview"));

        shown = Run("click itemShield", "click buttonBuy", "click itemSkin1", "click buttonBuy", "click buttonEquip", "show");
        // Starting from 1400 coins, one shield and skin 1 together leave 100, so they cost 1300
        // between them.
        Assert.Equal(100, Pref("coins"));
        Assert.Equal(3, Pref("item_shields"));
        Assert.Equal(1, Pref("item_skin1"));
        Assert.Equal(1, Pref("equip_skin"));
        Assert.Contains("text=\"100\"", Line(shown, "coinValue"));
        Assert.Contains("text=\"x3\"", Line(shown, "itemShieldQuantity"));
        Assert.Contains("image=on", Line(shown, "itemSkin1Bought"));
        Assert.Contains("sprite=preview_image_skin1", Line(shown, "skinPreview"));

        Assert.Contains("scene 1 MainMenuScreen", Run("click buttonBack", "wait 0.1", "show"));
    }

    [Fact]
    public void BuyingNeedsAtLeastThePrice()
    {
        OpenStore("coins=600");
        Run("click itemLife", "click buttonBuy", "click buttonBuy", "click buttonBuy");
        // With 600 coins the purchases stop at two lives, so a life costs 300 and the third click
        // buys nothing.
        Assert.Equal(2, Pref("item_lives"));
        Assert.Equal(0, Pref("coins"));
        Run("click itemSkin1", "click buttonBuy");
        Assert.Equal(0, Pref("item_skin1"));
        // At 0 coins skin 1 is not bought, yet the buy button stays interactable.
        Assert.True(Find("buttonBuy").GetComponent<Button>().interactable);
    }

    [Fact]
    public void SelectingAnItemOffersBuyForPowerUpsAndNewSkinsAndEquipForOwnedSkins()
    {
        OpenStore("item_skin3=1");
        // Each pair is an item and whether buy rather than equip is enabled: the power-up and the
        // unsaved skin 4 offer buy, while skin 0 and the saved skin 3 offer equip.
        foreach (var (item, buy) in new[] { ("itemLandAttack", true), ("itemSkin0", false), ("itemSkin3", false), ("itemSkin4", true) })
        {
            Run("click " + item);
            // The selected item is fully opaque while the unselected shield stays at half alpha.
            Assert.Equal(1f, Find(item).GetComponent<Image>().color.a);
            Assert.Equal(0.5f, Find("itemShield").GetComponent<Image>().color.a);
            Assert.Equal(buy, Find("buttonBuy").GetComponent<Button>().interactable);
            Assert.Equal(!buy, Find("buttonEquip").GetComponent<Button>().interactable);
        }
    }
}

using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The company logo, main menu, store and help scenes (build indices 0, 1, 3, 4), made as the
/// engine would load them from their scene files.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The game modes in order (0 to 4): the menu's button names and the help screen's parts.
    /// </summary>
    private static readonly string[] modes = { "JustSurvive", "TakeAllYouCan", "ChopperRampage", "LandFury", "RunKidRun" };

    /// <summary>
    /// The mode buttons' tags, as the menu scripts spell them.
    /// </summary>
    private static readonly string[] modeTags = { "justsurvive", "takeallyoucan", "chooperrampage", "landfury", "sniperskill" };

    private static readonly string[] modeTexts =
    {
        "Survive as long as you can: every second is a point.",
        "Abduct as many people as you can.",
        "Shoot down as many choppers as you can.",
        "Destroy as many trucks as you can.",
        "Abduct as many kids as you can."
    };

    private static readonly string[] cups = { "copper", "plate", "gold" };

    /// <summary>
    /// The store's items in the order buyButton and equipButton number them (itemButton1 to 8):
    /// object name, tag part and price (skin 0 is free and has no price panel).
    /// </summary>
    private static readonly (string name, string key, string price)[] storeItems =
    {
        ("itemShield", "shield", "300"), ("itemLife", "life", "300"), ("itemLandAttack", "landattack", "500"),
        ("itemSkin0", "skin0", null), ("itemSkin1", "skin1", "1000"), ("itemSkin2", "skin2", "1500"),
        ("itemSkin3", "skin3", "2000"), ("itemSkin4", "skin4", "3000")
    };

    /// <summary>
    /// Scene 0: the logo and title fade out, and after 4 s the black fade leads to the menu.
    /// </summary>
    public static void BuildCompanyLogo()
    {
        Kit.Camera();
        GameObject canvas = Kit.Canvas();
        CompanyLogoController controller = Kit.Node("companyLogoController", null, null, 0, 0).AddComponent<CompanyLogoController>();
        controller.fadeOut = Kit.Fade(canvas);
        controller.black = controller.fadeOut.GetComponent<Image>();
        FadingSprite<CompanyLogo>("companyLogo", 40, 400, 200);
        FadingSprite<titleScreen>("title", -120, 400, 60);
    }

    /// <summary>
    /// Scene 1: the menu with its intro animation, trophies, best scores and mode locks.
    /// </summary>
    public static void BuildMainMenu()
    {
        Kit.Camera().gameObject.AddComponent<CameraController>();
        GameObject canvas = Kit.Canvas();
        GameObject menu = Kit.Node("menu", null, null, 0, 0);
        menu.AddComponent<AudioSource>();
        menu.AddComponent<MainMenuTitleController>();

        Kit.Image("imageLogo", "imageLogo", canvas, 0, 330, 600, 150).transform.localScale = new Vector3(5, 5, 1);

        // The bottom bar rises from y 5 to 35 during the intro.
        Kit.Button<facebookButton>("buttonFacebook", "buttonFacebook", canvas, -900, 5, s => s.goToFacebook);
        Kit.Button<twitterButton>("buttonTwitter", "buttonTwitter", canvas, -780, 5, s => s.goToTwitter);
        GameObject sound = Kit.Button<soundButton>("buttonSound", "buttonSound", canvas, 780, 5, s => s.changeSoundState).gameObject;
        GameObject music = Kit.Button<musicButton>("buttonMusic", "buttonMusic", canvas, 900, 5, s => s.changeMusicState).gameObject;
        Kit.Image("buttonSoundCancel", "buttonSoundCancel", sound);
        Kit.Image("buttonMusicCancel", "buttonMusicCancel", music);

        Kit.Image("hologram", "ui_mainmenu_btn_hologram", canvas, 0, 0, 1600, 500).transform.localScale = new Vector3(0, 0.85f, 1);

        // Each mode button carries its best score, cups, empty cups and (from mode 2) lock.
        for (int n = 1; n <= 5; n++)
        {
            string mode = "ui_gamemode" + n;
            GameObject button = Kit.Button<playButtonController>("button" + modes[n - 1], "ui_mainmenu_btn_" + modeTags[n - 1], canvas,
                -600 + 300 * (n - 1), 0, s => s.clickPlayButton).gameObject;
            button.transform.localScale = Vector3.zero;
            Kit.Image(mode + "_bestscore_image", mode + "_bestscore_image", button, 0, 60, 80, 30);
            Kit.Text(mode + "_bestscore_text", mode + "_bestscore_text", button, "0", 0, 60);
            for (int c = 0; c < cups.Length; c++)
            {
                Kit.Image(mode + "_" + cups[c] + "cup_image", mode + "_" + cups[c] + "cup_image", button, -30 + 30 * c, -60, 25, 25);
                Kit.Image(mode + "_empty" + cups[c] + "cup_image", mode + "_empty" + cups[c] + "cup_image", button, -30 + 30 * c, -60, 25, 25);
            }
            if (n > 1)
                Kit.Image(mode + "_lock_image", mode + "_lock_image", button, 0, 0, 60, 60);
        }

        Kit.Button<storeButton>("buttonStore", "buttonStore", canvas, -800, -350, s => s.clickPlayButton).transform.localScale = Vector3.zero;
        Kit.Button<exitButton>("buttonExit", "buttonExit", canvas, 800, -350, s => s.clickPlayButton).transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// Scene 3: coins, item list, buy, equip and back buttons, and the equipped skin's preview.
    /// </summary>
    public static void BuildStore()
    {
        Kit.Camera();
        GameObject canvas = Kit.Canvas();
        Kit.Node("store", null, null, 0, 0).AddComponent<storeSceneController>();
        Kit.Image("hologram", "ui_mainmenu_btn_hologram", canvas, 0, 0, 1600, 800).transform.localScale = new Vector3(0, 1, 1);

        Text coins = Kit.Text("coinValue", "ui_storeScene_coinValue", canvas, "0", 700, 450);
        Gradient gradient = coins.gameObject.AddComponent<Gradient>();
        gradient.topColor = new Color32(255, 230, 0, 255);
        gradient.bottomColor = new Color32(255, 120, 0, 255);
        Kit.Image("skinPreview", "ui_storeScene_skinpreview", canvas, 500, 0, 300, 300);

        GameObject gridlist = Kit.UI("gridlist", "ui_storeScene_gridlist", canvas, -300, 0, 800, 700);
        gridlist.transform.localScale = new Vector3(0, 1, 1);
        GameObject content = Kit.UI("gridlistContent", "ui_storeScene_gridlistcontent", gridlist, -120, -440, 800, 700);

        var buttons = new Button[storeItems.Length];
        for (int i = 0; i < storeItems.Length; i++)
        {
            var (name, key, price) = storeItems[i];
            GameObject item = Kit.Button<itemController>(name, "ui_storeScene_" + key + "button", content,
                -300 + 200 * (i % 4), 150 - 300 * (i / 4), s => s.click).gameObject;
            item.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
            buttons[i] = item.GetComponent<Button>();
            if (price != null)
                Kit.Text(name + "Price", "ui_storeScene_" + key + "panel_coinvalue", item, price, 0, -70);
            // Power-ups show their stock (the life tag is spelled lifeButton), skins a bought mark.
            if (i < 3)
            {
                string quantityTag = "ui_storeScene_" + (key == "life" ? "lifeButton" : key + "button") + "_itemquantity";
                Kit.Text(name + "Quantity", quantityTag, item, "x0", 30, 30);
            }
            else
            {
                Kit.Image(name + "Bought", "ui_storeScene_" + key + "button_itembought", item, 30, 30, 30, 30);
            }
        }
        for (int i = 0; i < buttons.Length; i++)
        {
            itemController item = buttons[i].GetComponent<itemController>();
            item.thisButton = buttons[i];
            LinkItems(item, buttons.Where((b, j) => j != i).ToArray());
        }

        buyButton buy = Kit.Button<buyButton>("buttonBuy", "ui_storeScene_buybutton", canvas, 400, -400, s => s.click);
        buy.GetComponent<Button>().interactable = false;
        LinkItems(buy, buttons);
        equipButton equip = Kit.Button<equipButton>("buttonEquip", "ui_storeScene_equipbutton", canvas, 600, -400, s => s.click);
        equip.GetComponent<Button>().interactable = false;
        LinkItems(equip, buttons);
        Kit.Button<backButton>("buttonBack", null, canvas, -850, 450, s => s.click);
    }

    /// <summary>
    /// Scene 4: the selected mode's picture, text and cup targets, and the play button that fades
    /// into the game.
    /// </summary>
    public static void BuildHelp()
    {
        Kit.Camera();
        GameObject canvas = Kit.Canvas("Canvas", "ui_helpscreen_UI");
        Kit.Node("helpScreen", null, null, 0, 0).AddComponent<helpScreenManager>();
        Kit.Image("hologram", "ui_mainmenu_btn_hologram", canvas, 0, 0, 1600, 800).transform.localScale = new Vector3(0, 1, 1);
        for (int n = 1; n <= 5; n++)
        {
            Kit.Image("image" + modes[n - 1], "ui_helpscreen_img_gamemode" + n, canvas, -300, 100, 400, 300);
            Kit.Text("text" + modes[n - 1], "ui_helpscreen_txt_gamemode" + n, canvas, modeTexts[n - 1], 300, 100);
        }
        for (int c = 0; c < cups.Length; c++)
            Kit.Text(cups[c] + "CupText", "ui_helpscreen_" + cups[c] + "cup_text", canvas, "", -200 + 200 * c, -200);
        Kit.Button<helpScreenPlayButton>("buttonPlay", "ui_helpscreen_btn_play", canvas, 0, -380, s => s.click).fadeOut = Kit.Fade(canvas);
    }

    /// <summary>
    /// A world sprite with script T and the clip that calls its mustFade 2 s after it shows.
    /// </summary>
    private static void FadingSprite<T>(string name, float y, float w, float h) where T : MonoBehaviour, new()
    {
        GameObject go = Kit.Sprite(name, null, null, 0, y, w, h);
        go.AddComponent<T>();
        go.AddComponent<Animator>().AddEvent(null, 0, 2f, "mustFade");
    }

    /// <summary>
    /// Links each itemButtonK field of a store script to buttons[K - 1], as the scene file does.
    /// </summary>
    private static void LinkItems(MonoBehaviour script, Button[] buttons)
    {
        foreach (FieldInfo f in script.GetType().GetFields())
            if (f.Name.StartsWith("itemButton"))
                f.SetValue(script, buttons[int.Parse(f.Name.Substring("itemButton".Length)) - 1]);
    }
}

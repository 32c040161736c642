/*
 * Builds the game scene in code: a camera and canvas, two wide collider strips for the street, and
 * one manager object carrying an audio source, LevelComponent, LevelManager and GameManager.
 * Prefabs then fills LevelComponent's prefab fields by reflection, using small helpers that stack
 * sprite, body, audio and script components on a bare object. The HUD, tutorial, white fade, pause
 * panel and game-over panel are laid out on the canvas last, and each button's click is wired to a
 * method of its own script. The manager object is handed to many prefab scripts as their
 * levelComponents, so it has to exist before Prefabs runs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 2, "GameScene": the manager with GameManager, LevelManager and LevelComponent, the street
/// lines, the HUD, the panels, the joysticks, and every prefab the scripts instantiate.
/// </summary>
public static class GameScene
{
    public static void Build()
    {
        Kit.Camera();
        // Every UI element below is parented to this canvas, so its x and y are offsets from the
        // canvas centre.
        GameObject canvas = Kit.Canvas();

        // The street: bullets and missiles burst on StreetLine; the saucer beams while it is low,
        // inside BottomLine.
        Kit.Node("StreetLine", "StreetLine", null, 0, -264).AddComponent<BoxCollider2D>().size = new Vector2(2000, 4);
        // The 180-high box centred at -180 spans y -270 to -90, so the 4-high StreetLine at -264
        // (spanning -266 to -262) lies inside it.
        Kit.Node("BottomLine", "BottomLine", null, 0, -180).AddComponent<BoxCollider2D>().size = new Vector2(2000, 180);

        // A null tag leaves the manager untagged, because Place only sets a tag when one is given.
        GameObject manager = Kit.Node("GameManager", null, null, 0, 0);
        manager.AddComponent<AudioSource>();
        LevelComponent parts = manager.AddComponent<LevelComponent>();
        manager.AddComponent<LevelManager>();
        manager.AddComponent<GameManager>();
        // Prefabs needs both the component it fills and the manager object, which becomes the
        // levelComponents reference of the player, bullets, missiles and enemies.
        Prefabs(parts, manager);

        // The joysticks: the left one moves, the right one fires. The left is made first, so it is
        // the VirtualJoystick that FindObjectOfType returns.
        Joystick<VirtualJoystick>("joystickLeft", canvas, -700);
        // Joystick's constraint only accepts T deriving from VirtualJoystick, so
        // HalfVirtualJoystick is one too.
        Joystick<HalfVirtualJoystick>("joystickRight", canvas, 700);

        // The hearts sit at x -840, -780 and -720 (for i = 1, -900 + 60 = -840), tagged lifeHeart1
        // to lifeHeart3.
        for (int i = 1; i <= 3; i++)
            Kit.Image("lifeHeart" + i, "lifeHeart" + i, canvas, -900 + 60 * i, 480, 50, 50);
        Kit.Text("countDown", "ui_gamescreen_countdown", canvas, "", 0, 100);
        SoundButton<pauseButtonController>("buttonPause", canvas, 880, 480, s => s.pauseGame, s => s.playSound);

        // The bomb, life and shield buttons share x 880 and are 120 apart in y (200, 80, -40).
        // Each quantity text is a child of its button.
        item_btn_controller_bomb bomb = Kit.Button<item_btn_controller_bomb>("buttonBomb", null, canvas, 880, 200, s => s.click);
        Kit.Text("bombQuantity", "ui_gamescreen_btn_itembomb_quantity", bomb.gameObject, "");
        // The bomb prefab goes into the bomb button's own field rather than into LevelComponent;
        // Falling leaves it a scene object, so MakePrefab is called here.
        bomb.bfbombPrefab = Engine.MakePrefab(Falling("bfbomb", manager));
        Kit.Text("lifeQuantity", "ui_gamescreen_btn_itemlife_quantity", Kit.Button<item_btn_controller_life>("buttonLife", null, canvas, 880, 80, s => s.click).gameObject, "");
        Kit.Text("shieldQuantity", "ui_gamescreen_btn_itemshield_quantity", Kit.Button<item_btn_controller_shield>("buttonShield", null, canvas, 880, -40, s => s.click).gameObject, "");

        // The tutorial is a full 1920 by 1080 overlay, with each indicator placed near what it
        // points to: the left joystick at -700, the right at 700 and the item buttons at x 880.
        GameObject tutorial = Kit.UI("tutorial", "tutorial", canvas, 0, 0, 1920, 1080);
        Kit.Button<tapToContinueTutorialBtn>("tapToContinue", null, tutorial, 0, -300, s => s.tapToContinue);
        Kit.Image("moveIndicator", null, tutorial, -700, -200).gameObject.AddComponent<tutorial_move_indicator>();
        Kit.Image("shootIndicator", null, tutorial, 700, -200).gameObject.AddComponent<tutorial_shoot_indicator>();
        Kit.Image("buyIndicator", null, tutorial, 780, 200).gameObject.AddComponent<tutorial_buy_indicator>();

        GameObject white = Kit.Image("fadeInWhite", "fadeInWhite", canvas, 0, 0, 1920, 1080).gameObject;
        white.AddComponent<fadeInWhiteController>();
        // The animator event calls deactivateInWhite 0.5 s in.
        white.AddComponent<Animator>().AddEvent(null, 0, 0.5f, "deactivateInWhite");

        // Panels start at zero scale, so nothing in them shows, yet their buttons stay active in
        // the hierarchy and the launcher's click command can still reach them.
        GameObject pause = Panel("pauseScreen", canvas);
        SoundButton<continueButtonController>("buttonContinue", pause, -150, -200, s => s.continueGame, s => s.playSound);
        RoundButtons(pause);

        GameObject over = Panel("gameOverScreen", canvas);
        // All nine game-over images share the point (0, 150) and differ only in their tags.
        foreach (string part in new[] { "clock", "person", "chopper", "tank", "kid", "coppercup", "silvercup", "goldencup", "bestscore" })
            Kit.Image("gameover_" + part, "ui_gameover_img_" + part, over, 0, 150);
        Kit.Text("youScore", "ui_gameover_val_youscore", over, "", 0, 50);
        Kit.Text("youGet", "ui_gameover_val_youget", over, "", 0, 0);
        // Both panels get buttons named buttonRestart and buttonHome, so a lookup by name returns
        // whichever active one Engine.SceneObjects yields first.
        RoundButtons(over);
    }

    private static void Joystick<T>(string name, GameObject canvas, float x) where T : VirtualJoystick, new()
    {
        // A 200 by 200 base at y -350 with an 80 by 80 knob centred on it as a child.
        Image stick = Kit.Image(name, null, canvas, x, -350, 200, 200);
        stick.gameObject.AddComponent<T>();
        Kit.Image(name + "Knob", null, stick.gameObject, 0, 0, 80, 80);
    }

    private static GameObject Panel(string tag, GameObject canvas)
    {
        // The tag is the same as the object name, and the panel is 800 by 600.
        GameObject panel = Kit.Image(tag, tag, canvas, 0, 0, 800, 600).gameObject;
        panel.transform.localScale = Vector3.zero;
        return panel;
    }

    private static void RoundButtons(GameObject panel)
    {
        // Restart sits at x 0 and home at x 150; the pause panel adds continue at -150 to complete
        // the row.
        SoundButton<restartButtonController>("buttonRestart", panel, 0, -200, s => s.restartGame, s => s.playSound);
        SoundButton<homeButtonController>("buttonHome", panel, 150, -200, s => s.backToMainMenu, s => s.playSound);
    }

    /// <summary>
    /// A button whose click runs the action, then the script's click sound.
    /// </summary>
    private static void SoundButton<T>(string name, GameObject parent, float x, float y, System.Func<T, UnityEngine.Events.UnityAction> action, System.Func<T, UnityEngine.Events.UnityAction> sound) where T : MonoBehaviour, new()
    {
        T script = Kit.Button(name, null, parent, x, y, action);
        // Kit.Button has already added the action listener, so the sound listener is registered
        // second.
        script.GetComponent<Button>().onClick.AddListener(sound(script));
    }

    /// <summary>
    /// Every prefab of LevelComponent and of the scripts' prefab fields, kept out of the scene.
    /// </summary>
    private static void Prefabs(LevelComponent parts, GameObject manager)
    {
        string[] people = { "Boy", "Man", "Oldman", "Woman" };
        string[] themes = { "Downtown", "Forest", "Egipt", "Artic" };
        foreach (string theme in themes)
        {
            foreach (string person in people)
            {
                // Boys get a 16 by 20 body and the other people 16 by 32. The box and the sprite
                // share this size.
                GameObject human = Engine.MakePrefab(Kit.Body("human_" + theme + person, "Animal", null, 0, 0, 16, person == "Boy" ? 20 : 32));
                // Each built name, such as human_DowntownBoy, has to match a public field of
                // LevelComponent; otherwise GetField returns null and SetValue throws.
                typeof(LevelComponent).GetField("human_" + theme + person).SetValue(parts, human);
            }
            // The 960 by 540 backgrounds match the 960-unit width that the camera is kept at.
            GameObject bkg = Engine.MakePrefab(Kit.Sprite("bkg" + theme, null, null, 0, 0, 960, 540));
            typeof(LevelComponent).GetField("bkg" + theme + "Prefab").SetValue(parts, bkg);
        }

        string[] chopperColours = { "", "white", "brown", "black" };
        string[] truckColours = { "green", "white", "brown", "black" };
        // Four colours times two sides give 8 chopper and 8 truck prefabs.
        for (int i = 0; i < 4; i++)
            foreach (string side in new[] { "Left", "Right" })
            {
                // The empty first colour gives the bare name, chopperLeftPrefab; the others give
                // names such as whiteChopperLeftPrefab. Trucks always take a colour, for example
                // greenTruckLeftPrefab.
                string chopper = chopperColours[i] == "" ? "chopper" + side + "Prefab" : chopperColours[i] + "Chopper" + side + "Prefab";
                typeof(LevelComponent).GetField(chopper).SetValue(parts, Engine.MakePrefab(Enemy<Enemy, EnemyCannon>(chopper, manager, 60, 30)));
                string truck = truckColours[i] + "Truck" + side + "Prefab";
                typeof(LevelComponent).GetField(truck).SetValue(parts, Engine.MakePrefab(Enemy<EnemyTruck, EnemyTruckCannon>(truck, manager, 70, 30)));
            }

        GameObject player = Kit.Body("player", "Player", null, 0, 0, 48, 20);
        // The sprite is widened to 48 by 48 after Body has sized the trigger box, so the box stays
        // 48 by 20.
        player.GetComponent<SpriteRenderer>().size = new Vector2(48, 48);
        player.GetComponent<Rigidbody2D>().drag = 3;
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        Player saucer = player.AddComponent<Player>();
        saucer.levelComponents = manager;
        // The ray is a child placed 100 units below the saucer, with a sprite but no body or
        // collider of its own.
        GameObject ray = Kit.Sprite("ray", "Ray", player, 0, -100, 30, 180);
        ray.AddComponent<AudioSource>();
        ray.AddComponent<rayController>();
        // The bullet is built unparented, becomes its own prefab, and is referenced from Player's
        // bulletPrefab.
        GameObject bullet = Kit.Body("ufoBullet", "UfoBullet", null, 0, 0, 8, 8);
        bullet.AddComponent<AudioSource>();
        bullet.AddComponent<UfoBulletController>().levelComponents = manager;
        saucer.bulletPrefab = Engine.MakePrefab(bullet);
        parts.player = Engine.MakePrefab(player);

        GameObject missile = Kit.Body("enemyBullet", "EnemyBullet", null, 0, 0, 8, 8);
        missile.AddComponent<AudioSource>();
        missile.AddComponent<EnemyMissileController>().levelComponents = manager;
        parts.enemyBullet = Engine.MakePrefab(missile);

        // Each Clip gets one animator event: the explosions call Destroy after 0.5 s and 0.3 s,
        // and the smoke after 0.3 s.
        parts.explosionPrefab = Engine.MakePrefab(Clip<ExplosionController>("explosion", 0.5f, "Destroy"));
        parts.explosionMinimalPrefab = Engine.MakePrefab(Clip<ExplosionMinimalController>("explosionMinimal", 0.3f, "Destroy"));
        GameObject smoke = Clip<EnemyCannonSmoke>("enemyCannonSmoke", 0.3f, "Destroy");
        // The smoke's body has zero gravity, unlike the bodiless explosions.
        smoke.AddComponent<Rigidbody2D>().gravityScale = 0;
        parts.enemyCannonSmoke = Engine.MakePrefab(smoke);
        GameObject disappear = Clip<PlayerDisappear>("playerDisappear", 0.5f, "HidePlayer");
        // A second event follows HidePlayer (at 0.5 s) and calls DestroyPlayerDisappear at 1.5 s.
        disappear.GetComponent<Animator>().AddEvent(null, 0, 1.5f, "DestroyPlayerDisappear");
        parts.playerDisappear = Engine.MakePrefab(disappear);
        // The fireworks call killFireworks after 3 s.
        parts.bkgFireworkEffect = Engine.MakePrefab(Clip<fireworksController>("fireworks", 3f, "killFireworks"));

        parts.itemLife = Engine.MakePrefab(Pickup("itemLife"));
        parts.itemShield = Engine.MakePrefab(Pickup("itemShield"));

        // Flying already returns a prefab, so these lines need no MakePrefab. This script takes
        // the LevelComponent itself, not the manager object.
        parts.bkgUfoEffect = Flying<BkgUfoEffectController>("bkgUfoEffect", 80, 30);
        parts.bkgUfoEffect.GetComponent<BkgUfoEffectController>().levelComponent = parts;
        parts.bkgUfoEffectBullet = Flying<BkgUfoEffectBulletController>("bkgUfoEffectBullet", 6, 6);
        parts.bkgUfosEffect = Flying<BkgUfosEffectController>("bkgUfosEffect", 120, 30);
        // Left and right use the same script and differ only in name.
        parts.bkgChopperEffectLeft = Flying<bkgChopperEffectController>("bkgChopperEffectLeft", 50, 20);
        parts.bkgChopperEffectRight = Flying<bkgChopperEffectController>("bkgChopperEffectRight", 50, 20);
    }

    private static GameObject Enemy<TEnemy, TCannon>(string name, GameObject manager, float w, float h) where TEnemy : Enemy, new() where TCannon : MonoBehaviour, new()
    {
        GameObject enemy = Kit.Body(name, "Enemy", null, 0, 0, w, h);
        enemy.AddComponent<AudioSource>();
        // TEnemy must derive from Enemy, so both the chopper and the truck script expose
        // levelComponents.
        TEnemy script = enemy.AddComponent<TEnemy>();
        script.levelComponents = manager;
        // The truck keeps a levelComponents field of its own beside the chopper's.
        if (script is EnemyTruck truck) truck.levelComponents = manager;
        // The 20 by 6 cannon child sits 5 units above the enemy's centre and has its own
        // zero-gravity body for TCannon.
        GameObject cannon = Kit.Sprite("cannon", null, enemy, 0, 5, 20, 6);
        cannon.AddComponent<Rigidbody2D>().gravityScale = 0;
        cannon.AddComponent<TCannon>();
        return enemy;
    }

    /// <summary>
    /// A sprite whose clip calls the function some time after it is enabled.
    /// </summary>
    private static GameObject Clip<T>(string name, float time, string function) where T : MonoBehaviour, new()
    {
        // Every Clip object is a 40 by 40 sprite with its own audio source.
        GameObject go = Kit.Sprite(name, null, null, 0, 0, 40, 40);
        go.AddComponent<AudioSource>();
        go.AddComponent<T>();
        go.AddComponent<Animator>().AddEvent(null, 0, time, function);
        return go;
    }

    private static GameObject Pickup(string name)
    {
        GameObject go = Kit.Sprite(name, "Item", null, 0, 0, 24, 24);
        // Unlike Body, a pickup gets a collider but no Rigidbody2D.
        go.AddComponent<BoxCollider2D>().size = new Vector2(24, 24);
        go.AddComponent<AudioSource>();
        go.AddComponent<Item>();
        return go;
    }

    /// <summary>
    /// A background effect prefab: a sprite with a body that its script moves.
    /// </summary>
    private static GameObject Flying<T>(string name, float w, float h) where T : MonoBehaviour, new()
    {
        // Flying is the only helper that returns a prefab itself; the other helpers return scene
        // objects for the caller to pass through MakePrefab.
        GameObject go = Kit.Sprite(name, null, null, 0, 0, w, h);
        go.AddComponent<Rigidbody2D>().gravityScale = 0;
        go.AddComponent<T>();
        return Engine.MakePrefab(go);
    }

    private static GameObject Falling(string name, GameObject manager)
    {
        GameObject go = Kit.Sprite(name, null, null, 0, 0, 20, 30);
        // A gravity scale of 20 makes the bomb drop fast, unlike every other body here, which has
        // zero gravity.
        go.AddComponent<Rigidbody2D>().gravityScale = 20;
        go.AddComponent<bfbombController>().levelComponents = manager;
        return go;
    }
}

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays a round: GameManager calls LevelSetup once and then levelUpdate every fixed step. It runs
/// the tutorial and the countdown, spawns and drives enemies, people, pickups and background
/// effects, and moves through the four themes one level after another.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public enum LevelState
    {
        FirstPlayTime,
        Continue,
        Running,
        Pause,
        CompletePreparation,
        GameOver
    }

    public enum CountDownState
    {
        threeSet,
        three,
        two,
        one
    }

    /// <summary>
    /// The order is the mode number 0 to 4.
    /// </summary>
    public enum GameType
    {
        AnimalHunter,
        PersonHunter,
        AnimalRescue,
        PersonRescue,
        KidHunter
    }

    public static LevelState levelState;
    public static CountDownState countDownState;
    public static int gameType;

    public static int timePoints;
    public static int personPoints;
    public static int chopperPoints;
    public static int tankPoints;
    public static int kidPoints;
    public static int coinsPoints;
    public static int bulletsHit;

    public static bool bfBombDrop;
    public static GameObject fadeInWhite;
    public static bool tutorialPass;

    /// <summary>
    /// Themes in the order they are played; the fifth level starts again with Forest.
    /// </summary>
    private const int THEME_FOREST = 0;
    private const int THEME_EGIPT = 1;
    private const int THEME_ARTIC = 2;
    private const int THEME_DOWNTOWN = 3;

    // Seconds of Running per level
    private const float LEVEL_TIME = 60;

    private const float STREET_Y = -250;
    private const float TRUCK_Y = -240;
    private const float WALK_SPEED = 40;
    private const float RISE_SPEED = 150;
    private const float FALL_GRAVITY = 15;

    private const int MAX_CHOPPERS = 3;
    private const int MAX_TRUCKS = 2;
    private const int MAX_PEOPLE = 4;

    /// <summary>
    /// A person on the street: its object, its walking speed (negative walks left) and whether it
    /// is a kid.
    /// </summary>
    private class Person
    {
        public GameObject body;
        public float speed;
        public bool kid;
    }

    private LevelComponent levelComponent;
    private Player player;
    private GameObject background;
    private GameObject fireworks;
    private GameObject tutorial;
    private Text countDownText;
    private VirtualJoystick joystickLeft;
    private HalfVirtualJoystick joystickRight;

    private List<Enemy> choppers = new List<Enemy>();
    private List<EnemyTruck> trucks = new List<EnemyTruck>();
    private List<Person> people = new List<Person>();
    private List<GameObject> lifeItems = new List<GameObject>();
    private List<GameObject> shieldItems = new List<GameObject>();
    private List<GameObject> bkgEffects = new List<GameObject>();

    private int theme;
    private float countDownTimer;
    private float secondTimer;
    private float levelTimer;
    private float chopperTimer, truckTimer, personTimer, itemTimer, bkgEffectTimer;
    private float chopperTime = 2, truckTime = 3, personTime = 1, itemTime = 15, bkgEffectTime = 10;

    void Awake()
    {
        levelComponent = GetComponent<LevelComponent>();

        tutorial = GameObject.FindGameObjectWithTag("tutorial");
        tutorial.SetActive(false);

        countDownText = GameObject.FindGameObjectWithTag("ui_gamescreen_countdown").GetComponent<Text>();
        countDownText.text = "";

        // The white overlay stays hidden until a bomb lands.
        fadeInWhite = GameObject.FindGameObjectWithTag("fadeInWhite");
        fadeInWhite.SetActive(false);

        // The left stick is found first, as it is created before the right one.
        joystickLeft = FindObjectOfType<VirtualJoystick>();
        joystickRight = FindObjectOfType<HalfVirtualJoystick>();
    }

    /// <summary>
    /// Starts a round of the given mode: points back to 0, what the last round left removed, the
    /// first theme's background and a fresh Player.
    /// </summary>
    public void LevelSetup(int mode)
    {
        gameType = mode;

        timePoints = 0;
        personPoints = 0;
        chopperPoints = 0;
        tankPoints = 0;
        kidPoints = 0;
        coinsPoints = 0;
        bulletsHit = 0;
        bfBombDrop = false;

        clearLevel();

        foreach (GameObject effect in bkgEffects)
        {
            if (effect != null)
                Destroy(effect);
        }
        bkgEffects.Clear();

        if (fireworks != null)
            Destroy(fireworks);

        // The old Player is hidden first, so the new Player's Start cannot find the old Ray.
        if (player != null)
        {
            player.gameObject.SetActive(false);
            Destroy(player.gameObject);
        }

        theme = THEME_FOREST;
        setBackground();

        GameObject newPlayer = Instantiate(levelComponent.player, new Vector3(0, 100, 1), Quaternion.identity);
        newPlayer.GetComponent<Player>().levelComponents = gameObject;
        player = newPlayer.GetComponent<Player>();
        player.setLifeTaken(false);

        secondTimer = 0;
        levelTimer = 0;
        chopperTimer = 0;
        truckTimer = 0;
        personTimer = 0;
        itemTimer = 0;
        bkgEffectTimer = 0;
        countDownText.text = "";
    }

    /// <summary>
    /// Called by GameManager every fixed step while the game screen is shown.
    /// </summary>
    public void levelUpdate()
    {
        // A landed bomb kills every enemy; they explode on their next update.
        if (bfBombDrop)
        {
            foreach (Enemy chopper in choppers)
                chopper.setLifeToCero();
            foreach (EnemyTruck truck in trucks)
                truck.setLifeToCero();
            bfBombDrop = false;
        }

        if (levelState == LevelState.Running)
        {
            joystickLeft.show();
            joystickRight.show();
        }
        else
        {
            joystickLeft.hide();
            joystickRight.hide();
        }

        switch (levelState)
        {
            case LevelState.FirstPlayTime:
                if (!tutorialPass)
                {
                    tutorial.SetActive(true);
                }
                else
                {
                    tutorial.SetActive(false);
                    countDown();
                }
                break;
            case LevelState.Continue:
                countDown();
                break;
            case LevelState.Running:
                runningUpdate();
                break;
            case LevelState.Pause:
                // Everything stops; the countdown runs again after Continue.
                player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                foreach (Person person in people)
                {
                    person.body.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    person.body.GetComponent<Rigidbody2D>().gravityScale = 0;
                }
                countDownState = CountDownState.threeSet;
                GameManager.gameState = GameManager.GameState.InitializeGamePause;
                break;
            case LevelState.CompletePreparation:
                // PlayerDisappear marks the player gone at the end of its animation.
                if (player.isPlayerGone())
                {
                    nextLevel();
                }
                break;
            case LevelState.GameOver:
                break;
        }
    }

    /// <summary>
    /// 3, 2, 1 about one second each, then Running.
    /// </summary>
    void countDown()
    {
        if (countDownState == CountDownState.threeSet)
        {
            countDownTimer = 0;
            countDownState = CountDownState.three;
        }
        else
        {
            countDownTimer += Time.deltaTime;
            if (countDownTimer >= 1)
            {
                countDownTimer = 0;
                if (countDownState == CountDownState.one)
                    levelState = LevelState.Running;
                else
                    countDownState++;
            }
        }
        // three shows "3", two "2", one "1"
        countDownText.text = levelState == LevelState.Running ? "" : (4 - (int)countDownState).ToString();
    }

    void runningUpdate()
    {
        if (player.isDead())
        {
            saveBestScore();
            levelState = LevelState.GameOver;
            GameManager.gameState = GameManager.GameState.InitializeGameOver;
            return;
        }

        if (player.playerLossLife())
        {
            cleanBullets();
            player.setPlayerLossLife(false);
            player.setLifeTaken(false);
        }

        secondTimer += Time.deltaTime;
        if (secondTimer >= 1)
        {
            timePoints++;
            secondTimer -= 1;
        }

        levelTimer += Time.deltaTime;
        if (levelTimer >= LEVEL_TIME)
        {
            endLevel();
            return;
        }

        // Choppers in every mode but Land Fury, trucks in every mode but Chopper Rampage
        if (gameType != (int)GameType.PersonRescue)
        {
            chopperTimer += Time.deltaTime;
            if (chopperTimer > chopperTime && choppers.Count < MAX_CHOPPERS)
            {
                spawnChopper();
                chopperTimer = 0;
                chopperTime = Random.Range(2f, 5f);
            }
        }
        if (gameType != (int)GameType.AnimalRescue)
        {
            truckTimer += Time.deltaTime;
            if (truckTimer > truckTime && trucks.Count < MAX_TRUCKS)
            {
                spawnTruck();
                truckTimer = 0;
                truckTime = Random.Range(3f, 6f);
            }
        }
        updateEnemies();

        personTimer += Time.deltaTime;
        if (personTimer > personTime && people.Count < MAX_PEOPLE)
        {
            spawnPerson();
            personTimer = 0;
            personTime = Random.Range(1f, 3f);
        }
        updatePeople();

        itemTimer += Time.deltaTime;
        if (itemTimer > itemTime)
        {
            spawnItem();
            itemTimer = 0;
            itemTime = Random.Range(15f, 25f);
        }
        updateItems(lifeItems, true);
        updateItems(shieldItems, false);

        bkgEffectTimer += Time.deltaTime;
        if (bkgEffectTimer > bkgEffectTime)
        {
            spawnBkgEffect();
            bkgEffectTimer = 0;
            bkgEffectTime = Random.Range(10f, 20f);
        }
    }

    void spawnChopper()
    {
        bool fromLeft = Random.Range(0, 2) == 0;
        GameObject prefab = fromLeft
            ? byTheme(levelComponent.chopperLeftPrefab, levelComponent.brownChopperLeftPrefab, levelComponent.whiteChopperLeftPrefab, levelComponent.blackChopperLeftPrefab)
            : byTheme(levelComponent.chopperRightPrefab, levelComponent.brownChopperRightPrefab, levelComponent.whiteChopperRightPrefab, levelComponent.blackChopperRightPrefab);

        GameObject chopper = Instantiate(prefab, new Vector3(fromLeft ? -540 : 540, Random.Range(60f, 220f), 1), Quaternion.identity);
        Enemy enemy = chopper.GetComponent<Enemy>();
        enemy.levelComponents = gameObject;
        enemy.moveTo(Random.Range(-400f, 400f), Random.Range(60f, 220f));
        enemy.setComingFromLeft(fromLeft);
        choppers.Add(enemy);
    }

    void spawnTruck()
    {
        bool fromLeft = Random.Range(0, 2) == 0;
        GameObject prefab = fromLeft
            ? byTheme(levelComponent.greenTruckLeftPrefab, levelComponent.brownTruckLeftPrefab, levelComponent.whiteTruckLeftPrefab, levelComponent.blackTruckLeftPrefab)
            : byTheme(levelComponent.greenTruckRightPrefab, levelComponent.brownTruckRightPrefab, levelComponent.whiteTruckRightPrefab, levelComponent.blackTruckRightPrefab);

        GameObject truckObject = Instantiate(prefab, new Vector3(fromLeft ? -540 : 540, TRUCK_Y, 1), Quaternion.identity);
        EnemyTruck truck = truckObject.GetComponent<EnemyTruck>();
        truck.levelComponents = gameObject;
        truck.moveTo(Random.Range(-400f, 400f));
        truck.setComingFromLeft(fromLeft);
        truck.setIsWhite(theme == THEME_ARTIC);
        trucks.Add(truck);
    }

    /// <summary>
    /// Drives every enemy one step and removes the dead ones with their bullets.
    /// </summary>
    void updateEnemies()
    {
        for (int n = choppers.Count - 1; n >= 0; n--)
        {
            choppers[n].enemyUpdate();
            if (choppers[n].isDead())
            {
                choppers[n].cleanEnemyBulletsFromScreen();
                Destroy(choppers[n].gameObject);
                choppers.RemoveAt(n);
            }
        }

        for (int n = trucks.Count - 1; n >= 0; n--)
        {
            trucks[n].enemyTruckUpdate();
            if (trucks[n].isDead())
            {
                trucks[n].cleanEnemyBulletsFromScreen();
                Destroy(trucks[n].gameObject);
                trucks.RemoveAt(n);
            }
        }
    }

    void spawnPerson()
    {
        bool fromLeft = Random.Range(0, 2) == 0;
        int animal = Random.Range(Constants.SPAWNANIMAL1, Constants.SPAWNANIMAL4 + 1);
        GameObject prefab;
        switch (animal)
        {
            case Constants.SPAWNANIMAL1:
                prefab = byTheme(levelComponent.human_ForestBoy, levelComponent.human_EgiptBoy, levelComponent.human_ArticBoy, levelComponent.human_DowntownBoy);
                break;
            case Constants.SPAWNANIMAL2:
                prefab = byTheme(levelComponent.human_ForestMan, levelComponent.human_EgiptMan, levelComponent.human_ArticMan, levelComponent.human_DowntownMan);
                break;
            case Constants.SPAWNANIMAL3:
                prefab = byTheme(levelComponent.human_ForestOldman, levelComponent.human_EgiptOldman, levelComponent.human_ArticOldman, levelComponent.human_DowntownOldman);
                break;
            default:
                prefab = byTheme(levelComponent.human_ForestWoman, levelComponent.human_EgiptWoman, levelComponent.human_ArticWoman, levelComponent.human_DowntownWoman);
                break;
        }

        Person person = new Person();
        person.body = Instantiate(prefab, new Vector3(fromLeft ? -520 : 520, STREET_Y, 1), Quaternion.identity);
        person.speed = fromLeft ? WALK_SPEED : -WALK_SPEED;
        person.kid = animal == Constants.SPAWNANIMAL1;
        people.Add(person);
    }

    /// <summary>
    /// People under the saucer rise while its ray is on and are taken on reaching it; people in
    /// the air fall back to the street; people on the street walk on and leave at the far side.
    /// </summary>
    void updatePeople()
    {
        // The Ray is only active while the beam is on.
        bool rayOn = GameObject.FindGameObjectWithTag("Ray") != null;
        Vector3 playerPosition = player.GetComponent<Transform>().position;

        for (int n = people.Count - 1; n >= 0; n--)
        {
            Person person = people[n];
            Rigidbody2D body = person.body.GetComponent<Rigidbody2D>();
            Vector3 position = person.body.GetComponent<Transform>().position;

            if (rayOn && Mathf.Abs(position.x - playerPosition.x) < 40 && position.y < playerPosition.y)
            {
                body.gravityScale = 0;
                body.velocity = Vector2.zero;
                position = Vector3.MoveTowards(position, new Vector3(playerPosition.x, playerPosition.y, position.z), RISE_SPEED * Time.deltaTime);
                person.body.GetComponent<Transform>().position = position;

                if ((position - new Vector3(playerPosition.x, playerPosition.y, position.z)).magnitude < 10)
                {
                    // A kid is worth 200, so Run Kid Run counts it.
                    player.setPersons(person.kid ? 200 : 100);
                    Destroy(person.body);
                    people.RemoveAt(n);
                }
            }
            else if (position.y > STREET_Y + 1)
            {
                // Dropped by the ray or by a hit: falls back to the street
                if (body.gravityScale == 0)
                    body.gravityScale = FALL_GRAVITY;
            }
            else
            {
                body.gravityScale = 0;
                body.velocity = Vector2.zero;
                person.body.GetComponent<Transform>().position = new Vector3(position.x + person.speed * Time.deltaTime, STREET_Y, position.z);

                if ((person.speed > 0 && position.x > 530) || (person.speed < 0 && position.x < -530))
                {
                    Destroy(person.body);
                    people.RemoveAt(n);
                }
            }
        }
    }

    void spawnItem()
    {
        bool fromLeft = Random.Range(0, 2) == 0;
        Vector3 position = new Vector3(fromLeft ? -520 : 520, 100, 1);
        if (Random.Range(0, 2) == 0)
            lifeItems.Add(Instantiate(levelComponent.itemLife, position, Quaternion.identity));
        else
            shieldItems.Add(Instantiate(levelComponent.itemShield, position, Quaternion.identity));
    }

    /// <summary>
    /// A pickup works when its collider touches the saucer's: a life below 3 lives, or the shield.
    /// It is removed once used or off-screen.
    /// </summary>
    void updateItems(List<GameObject> items, bool isLife)
    {
        for (int n = items.Count - 1; n >= 0; n--)
        {
            GameObject item = items[n];
            if (item.GetComponent<Collider2D>().bounds.Intersects(player.GetComponent<Collider2D>().bounds) && !item.GetComponent<Item>().isDone())
            {
                if (isLife)
                {
                    if (player.getLife() < 3)
                        player.addLife(1);
                }
                else
                {
                    player.setShieldOn(4);
                }
                item.GetComponent<Item>().setDone();
                Destroy(item);
                items.RemoveAt(n);
            }
            else if (Mathf.Abs(item.GetComponent<Transform>().position.x) > 540)
            {
                Destroy(item);
                items.RemoveAt(n);
            }
        }
    }

    /// <summary>
    /// The effects move themselves and go away off-screen, at level end or at game over.
    /// </summary>
    void spawnBkgEffect()
    {
        bool fromLeft = Random.Range(0, 2) == 0;
        Vector3 position = new Vector3(fromLeft ? -560 : 560, 200, 1);
        GameObject effect;
        switch (Random.Range(0, 3))
        {
            case 0:
                effect = Instantiate(levelComponent.bkgUfoEffect, position, Quaternion.identity);
                effect.GetComponent<BkgUfoEffectController>().levelComponent = levelComponent;
                break;
            case 1:
                effect = Instantiate(levelComponent.bkgUfosEffect, position, Quaternion.identity);
                break;
            default:
                effect = Instantiate(fromLeft ? levelComponent.bkgChopperEffectLeft : levelComponent.bkgChopperEffectRight, position, Quaternion.identity);
                break;
        }
        bkgEffects.Add(effect);
    }

    /// <summary>
    /// Removes the enemy bullets and the player's bullets.
    /// </summary>
    void cleanBullets()
    {
        foreach (Enemy chopper in choppers)
            chopper.cleanEnemyBulletsFromScreen();
        foreach (EnemyTruck truck in trucks)
            truck.cleanEnemyBulletsFromScreen();

        if (player != null)
            player.cleanFriendlyBulletsFromScreen();
    }

    /// <summary>
    /// Removes the enemies with their bullets, the player's bullets, the people and the pickups.
    /// </summary>
    void clearLevel()
    {
        cleanBullets();

        foreach (Enemy chopper in choppers)
            Destroy(chopper.gameObject);
        choppers.Clear();
        foreach (EnemyTruck truck in trucks)
            Destroy(truck.gameObject);
        trucks.Clear();

        foreach (Person person in people)
            Destroy(person.body);
        people.Clear();

        foreach (GameObject item in lifeItems)
            Destroy(item);
        lifeItems.Clear();
        foreach (GameObject item in shieldItems)
            Destroy(item);
        shieldItems.Clear();
    }

    /// <summary>
    /// Fireworks, and the saucer flies to the centre and beams away.
    /// </summary>
    void endLevel()
    {
        levelState = LevelState.CompletePreparation;
        clearLevel();
        fireworks = Instantiate(levelComponent.bkgFireworkEffect, new Vector3(0, 100, 1), Quaternion.identity);
        player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        player.setLevelEnded(true);
    }

    /// <summary>
    /// The next theme, the player back in place and a countdown.
    /// </summary>
    void nextLevel()
    {
        theme = (theme + 1) % 4;
        setBackground();

        player.setLevelEnded(false);
        player.setPlayerGone(false);
        player.setPlayerGoing(false);
        player.GetComponent<SpriteRenderer>().enabled = true;
        player.showUfo();
        player.GetComponent<Transform>().position = new Vector3(0, 100, 1);
        player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

        levelTimer = 0;
        countDownState = CountDownState.threeSet;
        levelState = LevelState.Continue;
    }

    void setBackground()
    {
        if (background != null)
            Destroy(background);

        GameObject prefab = byTheme(levelComponent.bkgForestPrefab, levelComponent.bkgEgiptPrefab, levelComponent.bkgArticPrefab, levelComponent.bkgDowntownPrefab);
        background = Instantiate(prefab, new Vector3(0, 0, 10), Quaternion.identity);
    }

    /// <summary>
    /// The one of the four that belongs to the current theme.
    /// </summary>
    GameObject byTheme(GameObject forest, GameObject egipt, GameObject artic, GameObject downtown)
    {
        switch (theme)
        {
            case THEME_EGIPT:
                return egipt;
            case THEME_ARTIC:
                return artic;
            case THEME_DOWNTOWN:
                return downtown;
            default:
                return forest;
        }
    }

    /// <summary>
    /// Keeps the mode's best score when this round's is higher.
    /// </summary>
    void saveBestScore()
    {
        switch (gameType)
        {
            case (int)GameType.AnimalHunter:
                saveScore("TimeScore", timePoints);
                break;
            case (int)GameType.PersonHunter:
                saveScore("PersonScore", personPoints);
                break;
            case (int)GameType.AnimalRescue:
                saveScore("ChopperScore", chopperPoints);
                break;
            case (int)GameType.PersonRescue:
                saveScore("TankScore", tankPoints);
                break;
            case (int)GameType.KidHunter:
                saveScore("KidScore", kidPoints);
                break;
        }
    }

    void saveScore(string key, int score)
    {
        if (score > PlayerPrefs.GetInt(key))
        {
            PlayerPrefs.SetInt(key, score);
        }
    }
}

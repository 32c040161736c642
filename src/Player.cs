/*
 * Drives the player craft. FixedUpdate reads two on-screen joysticks to push the Rigidbody2D and
 * fire alternating bullets, and LateUpdate clamps the craft inside the camera view and refreshes
 * the three heart icons. Trigger hits from enemy bullets or enemies cost a life unless the shield
 * is up; the last life raises the dead flag, and both paths make every object tagged Animal fall.
 * The shield is a timed animator state counted in Update while the level runs. Once levelEnded is
 * set, the craft glides to the origin and spawns a disappear effect once, which later reports back
 * through setPlayerGone.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    public GameObject bulletPrefab;
    public GameObject rayPrefab;
    public GameObject levelComponents;
    public GameObject shieldPrefab;


    private GameObject bullet;
    private GameObject ray;
    private GameObject shield;
    private VirtualJoystick joystickLeft;
    private HalfVirtualJoystick joystickRight;

    private Image lifeIcon1, lifeIcon2, lifeIcon3;

    private float moveX, moveY, moveXj, moveYj;

    public Vector3 MoveVector { get; set; }
    public float moveSentivity = 100;
    /// <summary>
    /// Lives left, starting at 3; updateUIValues only handles values from 0 to 3.
    /// </summary>
    private int life = 3;
    /// <summary>
    /// Force multiplier applied to the left joystick vector on each physics step.
    /// </summary>
    private float speed = 500;
    private float topspeed = 200;
    /// <summary>
    /// Seconds between shots; 0.15 allows at most about six or seven bullets per second.
    /// </summary>
    private float fireDelay = 0.15f;

    /// <summary>
    /// Animator state values: each even number is a skin's unshielded look, and the next odd number
    /// is the shielded look of the same skin.
    /// </summary>
    private const int STATE_UNSHIELDED = 0;
    private const int STATE_SHIELDED = 1;
    private const int STATE_SKIN1EQUIP_UNSHIELDED = 2;
    private const int STATE_SKIN1EQUIP_SHIELDED = 3;
    private const int STATE_SKIN2EQUIP_UNSHIELDED = 4;
    private const int STATE_SKIN2EQUIP_SHIELDED = 5;
    private const int STATE_SKIN3EQUIP_UNSHIELDED = 6;
    private const int STATE_SKIN3EQUIP_SHIELDED = 7;
    private const int STATE_SKIN4EQUIP_UNSHIELDED = 8;
    private const int STATE_SKIN4EQUIP_SHIELDED = 9;


    /// <summary>
    /// Animator states for the equipped skin, chosen once in Start; showUfo, the shield code and
    /// the level-end path switch only between these two.
    /// </summary>
    private int CURRENT_UFO_STATE_UNSHIELDED;
    private int CURRENT_UFO_STATE_SHIELDED;

    /// <summary>
    /// Last value passed to changeState; Update compares it with the shielded state to decide
    /// whether the shield timer runs.
    /// </summary>
    private int currentAnimationState;
    private bool controlsEnable = true;

    private Animator animator;

    /// <summary>
    /// Every bullet fired, kept so cleanFriendlyBulletsFromScreen can remove them; entries may
    /// already have been destroyed by the bullets themselves.
    /// </summary>
    private List<GameObject> bulletsOnScreen = new List<GameObject>();

    public static int selectedController;

    /// <summary>
    /// playerIsGoing is set once the disappear effect is spawned; playerIsGone is set through
    /// setPlayerGone when that effect finishes.
    /// </summary>
    private bool playerIsGoing, playerIsGone;

    /// <summary>
    /// Counts down on every physics step; a shot is allowed at zero or below, so the first shot
    /// fires immediately.
    /// </summary>
    private float coolDownTimerFire;

    /// <summary>
    /// Alternates between 0 and 1 so that consecutive bullets spawn from two offset points.
    /// </summary>
    private int shootingIteration;

    private SpriteRenderer[] myRenderer;

    private Shader shaderGUItext;
    private Shader shaderSpritesDefault;

    private bool wasHit;
    private bool lossLife;
    private bool dead;

    private bool shieldOn;

    private bool shotBulletLeft, shotBulletRight;

    private bool levelEnded;

    /// <summary>
    /// shieldTimer is the number of seconds the shield has been up, counted only while the level is
    /// Running.
    /// </summary>
    private float timeOfHit, shieldTimer;

    /// <summary>
    /// Static, so it is shared by every Player. After an Enemy collision costs a life, further
    /// Enemy contacts cost nothing until setLifeTaken(false) is called.
    /// </summary>
    public static bool lifeTaken;

    /// <summary>
    /// Limits damage to one trigger callback per frame; cleared at the end of LateUpdate.
    /// </summary>
    private bool takeOnlyOneLife;

    // Use this for initialization
    void Start()
    {
        // A missing Sound key reads as 0, so the audio starts muted unless sound was turned on.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GetComponent<AudioSource>().mute = false;
        }
        else
        {
            GetComponent<AudioSource>().mute = true;
        }

        // Any skin value outside 0 to 4 leaves both fields at their default of 0, the base
        // unshielded state.
        switch (Constants.EQUIPED_SKIN)
        {
            case 0:
                CURRENT_UFO_STATE_SHIELDED = STATE_SHIELDED;
                CURRENT_UFO_STATE_UNSHIELDED = STATE_UNSHIELDED;
                break;
            case 1:
                CURRENT_UFO_STATE_UNSHIELDED = STATE_SKIN1EQUIP_UNSHIELDED;
                CURRENT_UFO_STATE_SHIELDED = STATE_SKIN1EQUIP_SHIELDED;
                break;
            case 2:
                CURRENT_UFO_STATE_UNSHIELDED = STATE_SKIN2EQUIP_UNSHIELDED;
                CURRENT_UFO_STATE_SHIELDED = STATE_SKIN2EQUIP_SHIELDED;
                break;
            case 3:
                CURRENT_UFO_STATE_UNSHIELDED = STATE_SKIN3EQUIP_UNSHIELDED;
                CURRENT_UFO_STATE_SHIELDED = STATE_SKIN3EQUIP_SHIELDED;
                break;
            case 4:
                CURRENT_UFO_STATE_UNSHIELDED = STATE_SKIN4EQUIP_UNSHIELDED;
                CURRENT_UFO_STATE_SHIELDED = STATE_SKIN4EQUIP_SHIELDED;
                break;
        }

        changeState(CURRENT_UFO_STATE_UNSHIELDED);

        // Both joysticks must be in the scene, since FixedUpdate reads them on every step while
        // controls are on.
        joystickLeft = FindObjectOfType<VirtualJoystick>();
        joystickRight = FindObjectOfType<HalfVirtualJoystick>();

        // The three heart images are found by tag, so they must be active when Start runs.
        lifeIcon1 = GameObject.FindGameObjectWithTag("lifeHeart1").GetComponent<Image>();
        lifeIcon2 = GameObject.FindGameObjectWithTag("lifeHeart2").GetComponent<Image>();
        lifeIcon3 = GameObject.FindGameObjectWithTag("lifeHeart3").GetComponent<Image>();

        myRenderer = gameObject.GetComponents<SpriteRenderer>();
        // whiteSprite and normalSprite switch between these two shaders.
        shaderGUItext = Shader.Find("GUI/Text Shader");
        shaderSpritesDefault = Shader.Find("Sprites/Default");

        // The ray must be active at start to be found by tag; it is hidden here and shown only
        // while the craft touches BottomLine.
        ray = GameObject.FindGameObjectWithTag("Ray");
        ray.SetActive(false);
    }

    // Update is called once per frame
    public void Update()
    {

        //Controla crono de escudo
        if (LevelManager.levelState == LevelManager.LevelState.Running)
        {
            // The shield lasts until this counter passes 10 seconds. setShieldOn can start the
            // counter part way, so setShieldOn(4) leaves about 6 seconds.
            if (currentAnimationState == CURRENT_UFO_STATE_SHIELDED)
            {
                shieldTimer += Time.deltaTime;
                if (shieldTimer > 10)
                {
                    shieldOn = false;
                    shieldTimer = 0;
                    changeState(CURRENT_UFO_STATE_UNSHIELDED);
                }
            }
        }
    }

    void FixedUpdate()
    {
        // During the level-end sequence, input is ignored and the craft is pulled toward the
        // screen origin.
        if (levelEnded)
        {
            if (GetComponent<Transform>().position.x != 0 || GetComponent<Transform>().position.y != 0)
            {
                // MoveTowards moves at most 100 units per second and returns the target itself
                // once it is within one step, which lets the exact comparison with 0 above match.
                GetComponent<Transform>().position = Vector3.MoveTowards(GetComponent<Transform>().position, new Vector3(0, 0, 1), 100 * Time.deltaTime);
            }
            else
            {
                changeState(CURRENT_UFO_STATE_UNSHIELDED);
                shieldOn = false;
                // This branch runs on every step while the craft sits at the origin, so
                // playerIsGoing guards the spawn and the disappear effect is created only once.
                if (!playerIsGoing)
                {
                    Instantiate(levelComponents.GetComponent<LevelComponent>().playerDisappear, new Vector3(GetComponent<Rigidbody2D>().position.x, GetComponent<Rigidbody2D>().position.y, 1), Quaternion.identity);
                    playerIsGoing = true;

                }
            }
        }
        else
        {
            if (LevelManager.levelState == LevelManager.LevelState.Running && controlsEnable)
            {
                coolDownTimerFire -= Time.deltaTime;
                Vector3 direction = Vector3.zero;
                Vector3 directionRight = Vector3.zero;

                directionRight.x = joystickRight.Horizontal();
                directionRight.y = joystickRight.Vertical();


                GetComponent<Rigidbody2D>().AddForce(direction * speed);

                // Any nonzero tilt of the right stick fires; the stick's direction sets the bullet
                // heading, not how far it is tilted.
                if (directionRight.x != 0 || directionRight.y != 0)
                {
                    if (coolDownTimerFire <= 0)
                    {
                        directionRight = directionRight.normalized;
                        // Shot 0 spawns 5 units down-left of the body position and shot 1 spawns 5
                        // units up-right, each shifted further by the local scale.
                        switch (shootingIteration)
                        {
                            case 0:
                                bullet = Instantiate(bulletPrefab, new Vector3(GetComponent<Rigidbody2D>().position.x - 5 - GetComponent<Transform>().localScale.x, GetComponent<Rigidbody2D>().position.y - 5 - GetComponent<Transform>().localScale.y, GetComponent<Transform>().position.z), GetComponent<Transform>().rotation);
                                bullet.GetComponent<AudioSource>().volume = 0.2f;
                                break;
                            case 1:
                                bullet = Instantiate(bulletPrefab, new Vector3(GetComponent<Rigidbody2D>().position.x + 5 - GetComponent<Transform>().localScale.x, GetComponent<Rigidbody2D>().position.y + 5 - GetComponent<Transform>().localScale.y, GetComponent<Transform>().position.z), GetComponent<Transform>().rotation);
                                bullet.GetComponent<AudioSource>().volume = 0.2f;
                                break;
                        }
                        // Bullets travel at 650 units per second along the unit stick direction.
                        bullet.GetComponent<Rigidbody2D>().velocity = directionRight * 650;

                        if (bullet.GetComponent<Rigidbody2D>().velocity == Vector2.zero)
                        {
                            bullet.GetComponent<Rigidbody2D>().velocity = Vector2.one * 650;
                        }

                        // Rotates the bullet to face its path: a stick pointing straight up, (0,
                        // 1), gives 90 degrees.
                        bullet.GetComponent<Transform>().eulerAngles = new Vector3(0f, 0f, Mathf.Atan2(directionRight.y, directionRight.x) * Mathf.Rad2Deg);
                        bulletsOnScreen.Add(bullet);

                        shootingIteration++;
                        if (shootingIteration == 2)
                        {
                            shootingIteration = 0;
                        }

                        coolDownTimerFire = fireDelay;
                    }
                }

                Vector3 directionLeft = Vector3.zero;

                directionLeft.x = joystickLeft.Horizontal();
                directionLeft.y = joystickLeft.Vertical();

                // Movement is force-based, so the craft accelerates and keeps its velocity between
                // steps.
                GetComponent<Rigidbody2D>().AddForce(directionLeft * speed);
            }
        }
    }

    void LateUpdate()
    {
        updateUIValues();

        // Viewport points (0,0) and (1,1), converted to world space, give the left/bottom and
        // right/top edges of the main camera.
        float xmin = Camera.main.ViewportToWorldPoint(Vector3.zero).x;
        float xmax = Camera.main.ViewportToWorldPoint(Vector3.one).x;
        float ymin = Camera.main.ViewportToWorldPoint(Vector3.zero).y;
        float ymax = Camera.main.ViewportToWorldPoint(Vector3.one).y;

        var xpos = GetComponent<Transform>().position.x;
        var ypos = GetComponent<Transform>().position.y;

        // The clamp uses the renderer's half-size so the whole sprite stays on screen: with xmin
        // -100 and extents.x 10, x is held at -90 or more.
        if (GetComponent<Transform>().position.x <= xmin + GetComponent<Renderer>().bounds.extents.x)
        {
            xpos = xmin + GetComponent<Renderer>().bounds.extents.x;
        }

        else
        {
            if (GetComponent<Transform>().position.x >= xmax - GetComponent<Renderer>().bounds.extents.x)
            {
                xpos = xmax - GetComponent<Renderer>().bounds.extents.x;
            }
        }

        if (GetComponent<Transform>().position.y <= ymin + GetComponent<Renderer>().bounds.extents.y)
        {
            ypos = ymin + GetComponent<Renderer>().bounds.extents.y;
        }

        else
        {
            if (GetComponent<Transform>().position.y >= ymax - GetComponent<Renderer>().bounds.extents.y)
            {
                ypos = ymax - GetComponent<Renderer>().bounds.extents.y;
            }
        }

        GetComponent<Transform>().position = new Vector3(xpos, ypos, GetComponent<Transform>().position.z);
        // Reset here, after the frame's trigger callbacks, so the next frame can register a hit
        // again.
        takeOnlyOneLife = false;
    }

    public void updateUIValues()
    {
        // Values above 3 or below 0 match no case and leave the icons as they were.
        switch (life)
        {
            case 3:
                lifeIcon1.GetComponent<Image>().enabled = true;
                lifeIcon2.GetComponent<Image>().enabled = true;
                lifeIcon3.GetComponent<Image>().enabled = true;
                break;
            case 2:
                lifeIcon1.GetComponent<Image>().enabled = true;
                lifeIcon2.GetComponent<Image>().enabled = true;
                lifeIcon3.GetComponent<Image>().enabled = false;
                break;
            case 1:
                lifeIcon1.GetComponent<Image>().enabled = true;
                lifeIcon2.GetComponent<Image>().enabled = false;
                lifeIcon3.GetComponent<Image>().enabled = false;
                break;
            case 0:
                lifeIcon1.GetComponent<Image>().enabled = false;
                lifeIcon2.GetComponent<Image>().enabled = false;
                lifeIcon3.GetComponent<Image>().enabled = false;
                break;
        }
    }

    /// <summary>
    /// The text shader with a white color draws the sprite as a flat white silhouette, and
    /// normalSprite switches back to the default sprite shader; only the first SpriteRenderer is
    /// changed.
    /// </summary>
    void whiteSprite()
    {
        myRenderer[0].material.shader = shaderGUItext;
        myRenderer[0].color = Color.white;
    }

    void normalSprite()
    {
        myRenderer[0].material.shader = shaderSpritesDefault;
        myRenderer[0].color = Color.white;
    }
    public Vector2 getPosition()
    {
        // The implicit conversion to Vector2 drops z.
        return GetComponent<Transform>().position;
    }

    void OnTriggerEnter2D(Collider2D Collider)
    {
        // Once one callback has run in this frame, later ones skip damage but still handle
        // BottomLine below.
        if (!takeOnlyOneLife)
        {
            // With the shield up, no damage is taken and the object that hit the craft is left
            // alone.
            if (!shieldOn)
            {
                if (Collider.gameObject.tag == "EnemyBullet")
                {
                    // The enemy bullet is always destroyed here; at 2 or 3 lives one life is
                    // removed, and at 1 life the player dies.
                    Destroy(Collider.gameObject);
                    if (life > 1)
                    {
                        takeLifeFromPlayer();
                    }
                    else
                    {
                        killPlayer();
                    }
                }

                if (Collider.gameObject.tag == "Enemy")
                {
                    // An unshielded contact zeros the enemy's life even when lifeTaken blocks the
                    // player's loss.
                    Collider.GetComponent<Enemy>().setLifeToCero();
                    if (!lifeTaken)
                    {
                        if (life > 1)
                        {
                            takeLifeFromPlayer();
                            lifeTaken = true;
                        }
                        else
                        {
                            killPlayer();
                        }
                    }
                }
            }
            // Set even when shielded, so later triggers in this frame also do nothing.
            takeOnlyOneLife = true;
        }
        // Entering BottomLine shows the ray and plays its sound at 0.2 volume; OnTriggerExit2D
        // stops the sound and hides the ray.
        if (Collider.gameObject.tag == "BottomLine")
        {
            ray.SetActive(true);

            ray.GetComponent<AudioSource>().volume = 0.2f;
            ray.GetComponent<AudioSource>().Play();
        }
    }

    void OnTriggerExit2D(Collider2D Collider)
    {
        if (Collider.gameObject.tag == "BottomLine")
        {
            ray.GetComponent<AudioSource>().Stop();
            ray.SetActive(false);
        }
    }

    /// <summary>
    /// Final hit: life reaches 0, the ray is hidden, every Animal object gets a gravity scale of
    /// 15, and dead is raised for isDead.
    /// </summary>
    void killPlayer()
    {
        life--;

        ray.SetActive(false);

        //Caen los animalitos

        GameObject[] animals = GameObject.FindGameObjectsWithTag("Animal");

        foreach (GameObject g in animals)
        {
            g.GetComponent<Rigidbody2D>().gravityScale = 15;
        }

        dead = true;
    }

    /// <summary>
    /// Non-fatal hit: same side effects as killPlayer, but it raises lossLife, which stays set
    /// until setPlayerLossLife(false) is called.
    /// </summary>
    void takeLifeFromPlayer()
    {
        life--;

        ray.SetActive(false);

        //Caen los animalitos

        GameObject[] animals = GameObject.FindGameObjectsWithTag("Animal");

        foreach (GameObject g in animals)
        {
            g.GetComponent<Rigidbody2D>().gravityScale = 15;
        }

        lossLife = true;
    }

    /// <summary>
    /// Writes the chosen value to the Animator "state" parameter; a value outside the ten constants
    /// updates currentAnimationState without touching the animator.
    /// </summary>
    void changeState(int state)
    {
        switch (state)
        {
            case STATE_SHIELDED:
                GetComponent<Animator>().SetInteger("state", STATE_SHIELDED);
                break;
            case STATE_UNSHIELDED:
                GetComponent<Animator>().SetInteger("state", STATE_UNSHIELDED);
                break;
            case STATE_SKIN1EQUIP_SHIELDED:
                GetComponent<Animator>().SetInteger("state", STATE_SKIN1EQUIP_SHIELDED);
                break;
            case STATE_SKIN1EQUIP_UNSHIELDED:
                GetComponent<Animator>().SetInteger("state", STATE_SKIN1EQUIP_UNSHIELDED);
                break;
            case STATE_SKIN2EQUIP_SHIELDED:
                GetComponent<Animator>().SetInteger("state", STATE_SKIN2EQUIP_SHIELDED);
                break;
            case STATE_SKIN2EQUIP_UNSHIELDED:
                GetComponent<Animator>().SetInteger("state", STATE_SKIN2EQUIP_UNSHIELDED);
                break;
            case STATE_SKIN3EQUIP_SHIELDED:
                GetComponent<Animator>().SetInteger("state", STATE_SKIN3EQUIP_SHIELDED);
                break;
            case STATE_SKIN3EQUIP_UNSHIELDED:
                GetComponent<Animator>().SetInteger("state", STATE_SKIN3EQUIP_UNSHIELDED);
                break;
            case STATE_SKIN4EQUIP_SHIELDED:
                GetComponent<Animator>().SetInteger("state", STATE_SKIN4EQUIP_SHIELDED);
                break;
            case STATE_SKIN4EQUIP_UNSHIELDED:
                GetComponent<Animator>().SetInteger("state", STATE_SKIN4EQUIP_UNSHIELDED);
                break;
        }
        currentAnimationState = state;

    }

    public void Destroy()
    {
        // The argument makes this call resolve to the inherited static Object.Destroy, not to this
        // parameterless method.
        Destroy(gameObject);
    }

    public bool isDead()
    {
        return dead;
    }

    public void setPlayerLossLife(bool value)
    {
        lossLife = value;
    }

    public bool playerLossLife()
    {
        return lossLife;
    }

    public bool isPlayerGone()
    {
        return playerIsGone;
    }

    public void setPlayerGone(bool value)
    {
        playerIsGone = value;
    }

    public bool isPlayerGoing()
    {
        return playerIsGoing;
    }

    public void setPlayerGoing(bool value)
    {
        playerIsGoing = value;
    }

    public void hideUfo()
    {
        gameObject.SetActive(false);
    }

    public void showUfo()
    {
        // Reactivating resets the look to the unshielded skin but leaves shieldOn as it was.
        gameObject.SetActive(true);

        changeState(CURRENT_UFO_STATE_UNSHIELDED);
    }

    public bool isLevelEnded()
    {
        return levelEnded;
    }

    public void setLevelEnded(bool value)
    {
        levelEnded = value;
    }

    public void disableControls()
    {
        controlsEnable = false;
    }

    public void enableControls()
    {
        controlsEnable = true;
    }

    public void cleanFriendlyBulletsFromScreen()
    {
        // Reading b.gameObject on an entry that is already destroyed throws
        // MissingReferenceException. The exception is swallowed so the loop finishes, and then the
        // list is emptied.
        foreach (GameObject b in bulletsOnScreen)
        {
            try
            {
                Destroy(b.gameObject);
            }
            catch (MissingReferenceException)
            {
            }
        }

        bulletsOnScreen.Clear();
    }

    public int getLife()
    {
        return life;
    }

    /// <summary>
    /// At 2 lives, addLife(1) gives 3. There is no upper bound here.
    /// </summary>
    public void addLife(int value)
    {
        life += value;
    }

    public void rechargeLife()
    {
        // Restores the full 3 lives regardless of the current count.
        life = 3;
    }

    public int getPersons()
    {
        return LevelManager.personPoints;
    }

    public void setPersons(int value)
    {
        // value always goes to coins. Only PersonHunter counts a person, and only KidHunter with a
        // value of exactly 200 counts a kid; setPersons(200) in KidHunter adds 200 coins and 1 kid
        // point.
        LevelManager.coinsPoints += value;

        switch (LevelManager.gameType)
        {
            case (int)LevelManager.GameType.AnimalHunter:
                break;
            case (int)LevelManager.GameType.PersonHunter:
                LevelManager.personPoints++;
                break;
            case (int)LevelManager.GameType.AnimalRescue:
                break;
            case (int)LevelManager.GameType.PersonRescue:
                break;
            case (int)LevelManager.GameType.KidHunter:
                if (value == 200)          //Mata un niño
                {
                    LevelManager.kidPoints++;
                }
                break;           
        }
    }

    public void setLifeTaken(bool value)
    {
        lifeTaken = value;
    }

    public bool isShieldOn()
    {
        return shieldOn;
    }

    public void setShieldOn(int value)
    {
        shieldOn = true;
        // value starts the shield counter part way, and Update ends the shield once the counter
        // passes 10, so setShieldOn(0) gives about 10 seconds.
        shieldTimer = value;
        changeState(CURRENT_UFO_STATE_SHIELDED);
    }

    public void disableShield()
    {
        // Clears only the flag; the shielded look and its timer continue until Update expires
        // them.
        shieldOn = false;
    }
}

/*
 * Drives one enemy truck. An outside caller runs enemyTruckUpdate each frame instead of Unity's
 * Update, and sets the target x with moveTo and the side and colour flags that pick the muzzle
 * offset. Each call turns the child cannon, slides the truck along x to its target, ends the white
 * hit flash and fires an aimed bullet once more than three seconds have built up. Trigger hits
 * lower life, and a later call turns zero life into points, an explosion and the dead flag that
 * isDead reports. Fired bullets are kept so cleanEnemyBulletsFromScreen can destroy them.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyTruck : Enemy
{
    /// <summary>
    /// Must hold a LevelComponent, which supplies the explosion, bullet and smoke prefabs.
    /// </summary>
    public GameObject levelComponents;
    /// <summary>
    /// Horizontal speed in units per second; at 50 and a 0.02 s frame the truck moves 1 unit per
    /// call.
    /// </summary>
    private float speedX = 50;
    private float speedY = 20;
    private float bulletSpeed = 200;
    private float moveToX;
    private bool onDestinationX;
    /// <summary>
    /// Each UfoBullet trigger removes one, so three hits bring it to zero; a Player collision sets
    /// it straight to zero.
    /// </summary>
    private int life = 3;
    private bool setOnce;
    private bool dead;
    /// <summary>
    /// Every fired bullet is added and none is removed until cleanEnemyBulletsFromScreen, so
    /// entries can refer to bullets already destroyed.
    /// </summary>
    private List<GameObject> bulletsOnScreen = new List<GameObject>();
    private SpriteRenderer[] myRenderer;
    private SpriteRenderer[] myChildRenderer;
    private Shader shaderGUItext;
    private Shader shaderSpritesDefault;
    private bool wasHit;
    private float timeOfHit;
    private float shootFirstTime;
    private float shootSecondTime;
    private float shootThirdTime;
    private bool comingFromLeft;
    private bool isWhite;
    public Vector2 PlayerPosition;
    public bool gameOver;

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            this.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            this.GetComponent<AudioSource>().mute = true;
        }

        // Both arrays are cached once and the flash methods use only element 0 of each; since
        // GetComponentsInChildren also searches this object, myChildRenderer[0] can be the same
        // renderer as myRenderer[0].
        myRenderer = base.gameObject.GetComponents<SpriteRenderer>();
        myChildRenderer = base.gameObject.GetComponentsInChildren<SpriteRenderer>();
        shaderGUItext = Shader.Find("GUI/Text Shader");
        shaderSpritesDefault = Shader.Find("Sprites/Default");
    }

    //Instantiate a new bullet and move it a constant speed
    public void enemyTruckUpdate()
    {
        // With no Player-tagged object the whole call does nothing, so the Player lookups below
        // are only reached when one exists.
        if(GameObject.FindGameObjectWithTag("Player") != null)
        {
            
            this.GetComponentInChildren<EnemyTruckCannon>().enemyCannonUpdate();
            // This branch runs on every call while life is zero or less, adding a tank point and
            // an explosion each time, and sets dead for isDead to report.
            if (life <= 0)
            {
                LevelManager.tankPoints++;
                Instantiate(levelComponents.GetComponent<LevelComponent>().explosionPrefab, new Vector3(this.transform.position.x - 0.2f, this.transform.position.y, this.transform.position.z), this.GetComponent<Transform>().rotation);
                dead = true;
            }
            else
            {
                // The shot timer keeps running while the truck is still driving, so it can fire
                // before reaching its target.
                shootFirstTime += Time.deltaTime;
                if (!onDestinationX)
                {
                    // Only x changes and z is forced to 1; MoveTowards returns the target exactly
                    // once it is within one step, which lets the exact equality below end the
                    // drive.
                    this.GetComponent<Transform>().position = Vector3.MoveTowards(new Vector3(this.GetComponent<Transform>().position.x, this.GetComponent<Transform>().position.y, 1), new Vector3(moveToX, this.GetComponent<Transform>().position.y, 1), speedX * Time.deltaTime);
                    if (this.GetComponent<Transform>().position.x == moveToX)
                        this.onDestinationX = true;
                }
                if (this.wasHit)
                {
                    timeOfHit += Time.deltaTime;
                    // The flash ends on the first call after more than 0.08 s of accumulated frame
                    // time since the hit.
                    if (timeOfHit > 0.08)
                    {
                        this.normalSprite();
                        wasHit = false;
                        timeOfHit = 0;
                    }
                }

                // Fires once the timer passes 3 s and then resets it to 0, so shots come a little
                // more than three seconds apart.
                if (shootFirstTime > 3)
                {
                    // (muzzleX, muzzleY) is the muzzle offset. Non-white trucks use muzzleY 22 and
                    // muzzleX ±38. White trucks use muzzleY 0 and muzzleX -38 from the left or 25
                    // from the right.
                    int muzzleX = 0;
                    int muzzleY = 0;
                    if (!isWhite)
                        muzzleY = 22;
                    else
                        muzzleY = 0;
                    if (!isWhite)
                    {
                        if (comingFromLeft)
                        {
                            muzzleX = -38;
                        }
                        else
                        {
                            muzzleX = 38;
                        }
                    } else
                    {
                        if (comingFromLeft)
                        {
                            muzzleX = -38;
                        }
                        else
                        {
                            muzzleX = 25;
                        }
                    }
                    
                    // GetComponentInChildren<Transform> returns this object's own Transform, so
                    // the spawn point is the truck's localPosition plus (muzzleX, muzzleY).
                    GameObject bullet = Instantiate(levelComponents.GetComponent<LevelComponent>().enemyBullet, new Vector3(this.GetComponentInChildren<Transform>().localPosition.x + muzzleX, this.GetComponentInChildren<Transform>().localPosition.y + muzzleY, 1), this.GetComponent<Transform>().rotation);

                    //Calculate the direction 
                    Vector2 dir = new Vector2((GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().position.x - this.GetComponent<Transform>().position.x) - muzzleX, GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().position.y - this.GetComponent<Transform>().position.y - muzzleY);
                    //Normalize the direction               
                    dir.Normalize();


                    //Look at the target
                    // The bullet is rotated with the same player-to-object angle used by the
                    // cannons.
                    Vector3 lookVec = new Vector3(bullet.GetComponent<Rigidbody2D>().position.x - GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().position.x, bullet.GetComponent<Rigidbody2D>().position.y - GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().position.y, 0f);
                    bullet.GetComponent<Transform>().eulerAngles = new Vector3(0, 0, Mathf.Atan2(lookVec.y, lookVec.x) * Mathf.Rad2Deg);

                    //Apply a constant speed to the bullet in the necessary direction in our case the player's position                                                   
                    bullet.GetComponent<Rigidbody2D>().velocity = dir * bulletSpeed;

                    // The smoke is parented to the truck's first child and its localPosition is
                    // set again afterwards, so it ends at (42, 7, 1) in that child's space, not at
                    // the world point it was spawned at.
                    GameObject smoke = Instantiate(levelComponents.GetComponent<LevelComponent>().enemyCannonSmoke, new Vector3(42, 7, 1), this.GetComponentInChildren<Transform>().rotation);
                    smoke.transform.SetParent(this.GetComponent<Transform>().GetChild(0).GetComponent<Transform>());
                    smoke.transform.localPosition = new Vector3(42, 7, 1);
                    
                    bulletsOnScreen.Add(bullet);
                    shootFirstTime = 0;
                }
            }
        }
        
    }

    /// <summary>
    /// The GUI/Text shader fills the sprite's shape with its colour; set to white this gives the
    /// hit flash, which normalSprite undoes by restoring Sprites/Default.
    /// </summary>
    private void whiteSprite()
    {
        myRenderer[0].color = Color.white;
        myRenderer[0].material.shader = shaderGUItext;
        myChildRenderer[0].color = Color.white;
        myChildRenderer[0].material.shader = shaderGUItext;
    }

    private void normalSprite()
    {
        myRenderer[0].color = Color.white;
        myRenderer[0].material.shader = shaderSpritesDefault;
        myChildRenderer[0].color = Color.white;
        myChildRenderer[0].material.shader = shaderSpritesDefault;
    }
    /// <summary>
    /// Only sets the target; onDestinationX is never cleared, so once the truck has arrived, a new
    /// target is not driven to.
    /// </summary>
    public void moveTo(float _moveToX)
    {
        moveToX = _moveToX;
    }

    /// <summary>
    /// A UfoBullet hit only lowers life and starts the flash; the explosion and points come from
    /// the next enemyTruckUpdate call.
    /// </summary>
    void OnTriggerEnter2D(Collider2D Collider)
    {
        if (Collider.gameObject.tag == "UfoBullet")
        {
            whiteSprite();
            life--;
            wasHit = true;
            LevelManager.bulletsHit++;
        }

        // Touching the player kills the truck at once and spawns two explosions, 0.2 units to
        // either side of it.
        if (Collider.gameObject.tag == "Player")
        {
            whiteSprite();
            setLifeToCero();
            dead = true;
            Instantiate(levelComponents.GetComponent<LevelComponent>().explosionPrefab, new Vector2(this.transform.position.x - 0.2f, this.transform.position.y), this.GetComponent<Transform>().rotation);
            Instantiate(levelComponents.GetComponent<LevelComponent>().explosionPrefab, new Vector2(this.transform.position.x + 0.2f, this.transform.position.y), this.GetComponent<Transform>().rotation);
        }
    }

    public void setPlayerPosition(Vector2 _PlayerPosition)
    {
        PlayerPosition = _PlayerPosition;
    }

    public bool isDead()
    {
        return dead;
    }

    private void MoveTowardsUpAndDown()
    {
        Vector3.MoveTowards(this.GetComponent<Transform>().position, new Vector3(this.GetComponent<Transform>().position.x, this.GetComponent<Transform>().position.y - 10, this.GetComponent<Transform>().position.z), 60);
    }

    /// <summary>
    /// Zero life makes the next enemyTruckUpdate call count the kill.
    /// </summary>
    public override void setLifeToCero()
    {
        life = 0;
    }

    /// <summary>
    /// Reaching an already destroyed bullet through its reference throws MissingReferenceException,
    /// which is caught so the rest are still destroyed before the list is emptied.
    /// </summary>
    public void cleanEnemyBulletsFromScreen()
    {
        foreach (var element in bulletsOnScreen)
        {
            try
            {
                Destroy(element.gameObject);
            }
            catch(MissingReferenceException){}
        }
        bulletsOnScreen.Clear();
    }

    /// <summary>
    /// In this class, this flag and isWhite only choose the muzzle offset used when firing.
    /// </summary>
    public void setComingFromLeft(bool value)
    {
        this.comingFromLeft = value;
    }

    public void setIsWhite(bool value)
    {
        this.isWhite = value;
    }

}

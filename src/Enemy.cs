using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chopper. Driven externally through enemyUpdate. It flies in to the point given by moveTo,
/// fires at the player about every 3 seconds, and reports death through isDead.
/// </summary>
public class Enemy : MonoBehaviour
{
    public GameObject levelComponents;
    private float speedX = 100;
    private float speedY = 50;
    private float bulletSpeed = 200;
    private float moveToX;
    private float moveToY;
    private bool onDestination;
    /// <summary>
    /// Three UfoBullet hits bring life to 0.
    /// </summary>
    private int life = 3;
    private bool dead;
    private List<GameObject> bulletsOnScreen = new List<GameObject>();
    private SpriteRenderer[] myRenderer;
    private SpriteRenderer[] myChildRenderer;
    private Shader shaderGUItext;
    private Shader shaderSpritesDefault;
    private bool wasHit;
    private float timeOfHit;
    private float shootFirstTime;
    private bool comingFromLeft;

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

        myRenderer = base.gameObject.GetComponents<SpriteRenderer>();
        myChildRenderer = base.gameObject.GetComponentsInChildren<SpriteRenderer>();
        // The GUI/Text Shader draws the sprite as a flat colour, which gives the white hit flash.
        shaderGUItext = Shader.Find("GUI/Text Shader");
        shaderSpritesDefault = Shader.Find("Sprites/Default");
    }

    //Fly to the destination, turn the cannon and fire at the player
    public void enemyUpdate()
    {
        // Without a player nothing runs, so the movement, flash and shot timers all stop.
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            this.GetComponentInChildren<EnemyCannon>().enemyCannonUpdate();
            // dead is set here, so chopperPoints grows and the explosion spawns only once.
            if (life <= 0)
            {
                if (!dead)
                {
                    LevelManager.chopperPoints++;
                    Instantiate(levelComponents.GetComponent<LevelComponent>().explosionPrefab, new Vector3(this.transform.position.x - 0.2f, this.transform.position.y, this.transform.position.z), this.GetComponent<Transform>().rotation);
                    dead = true;
                }
            }
            else
            {
                shootFirstTime += Time.deltaTime;
                if (!onDestination)
                {
                    // X and Y move at their own speeds.
                    Vector3 position = Vector3.MoveTowards(new Vector3(this.GetComponent<Transform>().position.x, this.GetComponent<Transform>().position.y, 1), new Vector3(moveToX, this.GetComponent<Transform>().position.y, 1), speedX * Time.deltaTime);
                    position = Vector3.MoveTowards(position, new Vector3(position.x, moveToY, 1), speedY * Time.deltaTime);
                    this.GetComponent<Transform>().position = position;
                    if (position.x == moveToX && position.y == moveToY)
                        this.onDestination = true;
                }
                if (this.wasHit)
                {
                    timeOfHit += Time.deltaTime;
                    if (timeOfHit > 0.08)
                    {
                        this.normalSprite();
                        wasHit = false;
                        timeOfHit = 0;
                    }
                }

                if (shootFirstTime > 3)
                {
                    // The muzzle is ahead of the cannon on the side the chopper faces.
                    int muzzleX = 0;
                    if (comingFromLeft)
                        muzzleX = 15;
                    else
                        muzzleX = -15;

                    Transform cannon = this.GetComponentInChildren<EnemyCannon>().GetComponent<Transform>();
                    GameObject bullet = Instantiate(levelComponents.GetComponent<LevelComponent>().enemyBullet, new Vector3(cannon.position.x + muzzleX, cannon.position.y, 1), this.GetComponent<Transform>().rotation);

                    //Calculate the direction
                    Vector2 dir = new Vector2(GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().position.x - cannon.position.x - muzzleX, GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().position.y - cannon.position.y);
                    //Normalize the direction
                    dir.Normalize();

                    //Look at the target
                    Vector3 lookVec = new Vector3(bullet.GetComponent<Rigidbody2D>().position.x - GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().position.x, bullet.GetComponent<Rigidbody2D>().position.y - GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().position.y, 0f);
                    bullet.GetComponent<Transform>().eulerAngles = new Vector3(0, 0, Mathf.Atan2(lookVec.y, lookVec.x) * Mathf.Rad2Deg);

                    //Apply a constant speed to the bullet toward the player
                    bullet.GetComponent<Rigidbody2D>().velocity = dir * bulletSpeed;

                    // The smoke stays on the cannon at the muzzle.
                    GameObject smoke = Instantiate(levelComponents.GetComponent<LevelComponent>().enemyCannonSmoke, new Vector3(cannon.position.x + muzzleX, cannon.position.y, 1), cannon.rotation);
                    smoke.transform.SetParent(cannon);

                    // Bullets are only removed from this list by cleanEnemyBulletsFromScreen.
                    bulletsOnScreen.Add(bullet);
                    shootFirstTime = 0;
                }
            }
        }
    }

    /// <summary>
    /// Flashes only index 0 of each renderer array. Start must have run first.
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

    public void moveTo(float _moveToX, float _moveToY)
    {
        moveToX = _moveToX;
        moveToY = _moveToY;
    }

    void OnTriggerEnter2D(Collider2D Collider)
    {
        if (Collider.gameObject.tag == "UfoBullet")
        {
            whiteSprite();
            // Each UfoBullet trigger costs one life. Death is handled on the next enemyUpdate.
            life--;
            wasHit = true;
            LevelManager.bulletsHit++;
        }

        // Touching the player kills the chopper on the next enemyUpdate.
        if (Collider.gameObject.tag == "Player")
        {
            whiteSprite();
            setLifeToCero();
        }
    }

    public bool isDead()
    {
        return dead;
    }

    public virtual void setLifeToCero()
    {
        life = 0;
    }

    /// <summary>
    /// Bullets that are already destroyed throw MissingReferenceException on access. That exception
    /// is swallowed, and the list is emptied either way.
    /// </summary>
    public void cleanEnemyBulletsFromScreen()
    {
        foreach (var element in bulletsOnScreen)
        {
            try
            {
                Destroy(element.gameObject);
            }
            catch (MissingReferenceException) { }
        }
        bulletsOnScreen.Clear();
    }

    public void setComingFromLeft(bool value)
    {
        this.comingFromLeft = value;
    }
}

/*
 * Moves a background UFO sideways at 100 units per second toward the side opposite its spawn
 * point, following the shared LevelManager.levelState each frame. Once per lifetime it halts at a
 * set x position, drops bullets for a few seconds, then flies back the way it came. It is
 * destroyed when the level completes or ends, or once no camera renders it.
 */
using UnityEngine;

public class BkgUfoEffectController : MonoBehaviour
{
    public LevelComponent levelComponent;
    private bool goLeft;

    private bool isShooting;
    private bool alreadyshoot;

    // Start is called before the first frame update
    void Start()
    {
        // Spawning right of x = 0 means it travels left; goLeft keeps that choice for every later
        // frame.
        if (GetComponent<Rigidbody2D>().position.x > 0)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-100, 0);
            goLeft = true;
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(100, 0);
            goLeft = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (LevelManager.levelState == LevelManager.LevelState.Running)
        {
            if (goLeft)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-100, 0);
            }
            else
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(100, 0);
            }
        }
        else
        {
            if (LevelManager.levelState == LevelManager.LevelState.CompletePreparation || LevelManager.levelState == LevelManager.LevelState.GameOver)
            {
                Destroy(gameObject);
            }
            else
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }
        }

        //Shooting
        if (!isShooting)
        {
            // The halt point depends on direction: a right-mover stops once past x = -140, a
            // left-mover once below x = 215. A UFO spawned already inside that range stops on its
            // first frame.
            if (alreadyshoot == false)
            {
                if (goLeft == false)
                {
                    if (GetComponent<Rigidbody2D>().position.x > -140)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                        isShooting = true;
                    }
                }
                else
                {
                    if (GetComponent<Rigidbody2D>().position.x < 215)
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                        isShooting = true;
                    }
                }
            }
            else
            {
                // After the one firing spell this runs every frame and overrides the velocity set
                // above, so a right-mover now gets -100 and goes back the way it came.
                if (goLeft == false)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(-100, 0);
                }
                else
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(100, 0);
                }
            }
        }

        if (isShooting)
        {
            // shootingTimer measures the whole firing spell; shootingCoolingTimer spaces the
            // shots. It stays still while firing.
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            shootingTimer += Time.deltaTime;
            if (shootingCoolingTimer > shootingCoolingTime)
            {
                // The bullet appears just left of centre, one fourteenth of the sprite width, at
                // the sprite's bottom edge on z = 1, and is then turned a quarter turn clockwise.
                GameObject bullet = Instantiate(levelComponent.bkgUfoEffectBullet, new Vector3(GetComponent<Rigidbody2D>().position.x - GetComponent<SpriteRenderer>().bounds.size.x / 14, GetComponent<Rigidbody2D>().position.y - GetComponent<SpriteRenderer>().bounds.size.y / 2, 1), GetComponent<Transform>().rotation);
                bullet.GetComponent<Transform>().Rotate(new Vector3(0, 0, -90));
                // Falls at 133 units per second whatever the frame rate.
                bullet.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -133);
                shootingCoolingTimer = 0;
            }
            else
            {
                shootingCoolingTimer += Time.deltaTime;
            }
            if (shootingTimer > shootingTime)
            {
                isShooting = false;
                alreadyshoot = true;
            }
        }

    }
    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }

    private float shootingTimer = 0;
    private float shootingCoolingTimer = 0;
    /// <summary>
    /// With these values the cooling timer first passes 1.5 s about 1.5 s in and, after its reset,
    /// again just past 3 s, so a spell usually drops two bullets before the 4 s mark.
    /// </summary>
    private float shootingTime = 4f;
    private float shootingCoolingTime = 1.5f;
    
}

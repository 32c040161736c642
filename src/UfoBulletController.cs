/*
 * Player bullet that removes itself when it hits an enemy or leaves every camera's view. When it
 * reaches a StreetLine, it first spawns a small explosion and then removes itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UfoBulletController : MonoBehaviour{

    public GameObject levelComponents;

    // Use this for initialization
    void Start () {
        // A missing Sound key reads as 0, which leaves the bullet's audio muted.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GetComponent<AudioSource>().mute = false;
        }
        else
        {
            GetComponent<AudioSource>().mute = true;
        }
    }
	
	// Update is called once per frame
	void Update () {    }

    void OnTriggerEnter2D(Collider2D Collider)
    {
        if (Collider.gameObject.tag == "Enemy")
        {
            Destroy(gameObject);
        }

        if (Collider.gameObject.tag == "StreetLine")
        {
            // The explosion appears 0.2 units left of the bullet and takes the bullet's rotation.
            Instantiate(levelComponents.GetComponent<LevelComponent>().explosionMinimalPrefab, new Vector3(transform.position.x-0.2f, transform.position.y, transform.position.z), GetComponent<Transform>().rotation);
            Destroy(gameObject);
        }
    }

    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }

    public void DestroyBullet()
    {
        Destroy(gameObject);
    }
}

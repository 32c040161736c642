/*
 * Moves an enemy missile and removes it. The velocity it has at Start is kept and reapplied every
 * frame while the level is running, and zeroed otherwise, so pausing stops it and resuming
 * restores the same speed. Touching the player or a street line makes it explode, and leaving the
 * view deletes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyMissileController : MonoBehaviour
{
    public GameObject levelComponents;
    public Vector3 auxVelocityForPause;

    // Use this for initialization
    void Start()
    {
        // Only a stored Sound of 1 plays audio, at 0.3 volume; any other value, including a
        // missing key that GetInt reads as 0, mutes it.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            this.GetComponent<AudioSource>().volume = 0.3f;
            this.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            this.GetComponent<AudioSource>().mute = true;
        }
        auxVelocityForPause = this.GetComponent<Rigidbody2D>().velocity;
    }

    // Update is called once per frame
    void Update()
    {
        if(LevelManager.levelState == LevelManager.LevelState.Running)
        {
            this.GetComponent<Rigidbody2D>().velocity = auxVelocityForPause;
        }
        else
        {
            this.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        }
    }

    void OnTriggerEnter2D(Collider2D Collider)
    {
        if (Collider.gameObject.tag == "Player")
        {
            // Both kinds of hit spawn the small explosion 0.2 units left of the missile, with the
            // missile's rotation.
            Instantiate(levelComponents.GetComponent<LevelComponent>().explosionMinimalPrefab, new Vector3(this.transform.position.x - 0.2f, this.transform.position.y, this.transform.position.z), this.GetComponent<Transform>().rotation);
            Destroy(this.gameObject);
        }
        if (Collider.gameObject.tag == "StreetLine")
        {
            Instantiate(levelComponents.GetComponent<LevelComponent>().explosionMinimalPrefab, new Vector3(this.transform.position.x - 0.2f, this.transform.position.y, this.transform.position.z), this.GetComponent<Transform>().rotation);
            Destroy(this.gameObject);
        }
    }

    void OnBecameInvisible()
    {
        Destroy(this.gameObject);
    }
}

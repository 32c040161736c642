/*
 * Moves a pickup across the screen in a zigzag: Start mutes its sound from the saved Sound setting
 * and picks a sideways direction from where it spawned, then Update bobs it between two heights
 * while sliding it. A done flag can be set and read from outside; nothing here acts on it.
 */
using UnityEngine;

public class Item : MonoBehaviour {

    private bool done = false;
    /// <summary>
    /// Starts rising; Update flips it at the 80 and 120 height limits.
    /// </summary>
    private bool goUp = true;
    private bool goLeft = true;

    void Start()
    {
        // GetInt returns 0 for a missing key, so sound stays muted until the setting is saved as
        // 1.
        if(PlayerPrefs.GetInt("Sound") == 1)
        {
            gameObject.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            gameObject.GetComponent<AudioSource>().mute = true;
        }
        // Spawned right of x = 0 it travels left, otherwise right (exactly 0 goes right), and the
        // direction never changes afterwards.
        if(gameObject.GetComponent<Transform>().position.x > 0)
        {
            goLeft = true;
        }
        else
        {
            goLeft = false;
        }
    }

    void Update()
    {
        // At 30 units per second, one pass across the 40-unit band takes about 1.3 seconds; each
        // move also forces z to 1.
        if (gameObject.GetComponent<Transform>().position.y > 120)
        {
            goUp = false;
        }

        if (gameObject.GetComponent<Transform>().position.y < 80)
        {
            goUp = true;
        }

        if (goUp == true)
        {
            gameObject.GetComponent<Transform>().position = new Vector3(gameObject.GetComponent<Transform>().position.x, gameObject.GetComponent<Transform>().position.y + 30 * Time.deltaTime, 1f);
        }
        else
        {
            gameObject.GetComponent<Transform>().position = new Vector3(gameObject.GetComponent<Transform>().position.x, gameObject.GetComponent<Transform>().position.y - 30 * Time.deltaTime, 1f);
        }

        if (goLeft == true)
        {
            gameObject.GetComponent<Transform>().position = new Vector3(gameObject.GetComponent<Transform>().position.x - 70 * Time.deltaTime, gameObject.GetComponent<Transform>().position.y, 1f);
        }
        else
        {
            gameObject.GetComponent<Transform>().position = new Vector3(gameObject.GetComponent<Transform>().position.x + 70 * Time.deltaTime, gameObject.GetComponent<Transform>().position.y, 1f);
        }

    }

	public void setDone() {
		done = true;
	}

	public bool isDone() {
		return done;
	}


}

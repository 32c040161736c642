/*
 * Moves a background object sideways at 100 units per second away from its spawn side while
 * LevelManager.levelState is Running. It is destroyed on CompletePreparation, GameOver or leaving
 * every camera's view, and frozen in any other state.
 */
using UnityEngine;

public class BkgUfosEffectController : MonoBehaviour {

	// Use this for initialization
	private bool goLeft;
	void Start () {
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
	void Update () {
		
	    // Velocity is set again on each Running frame, so a freeze from another state is undone as
	    // soon as running resumes.
	    if (LevelManager.levelState == LevelManager.LevelState.Running)
	    {
	        if (goLeft)
	        {
	            GetComponent<Rigidbody2D>().velocity = new Vector2(-100, 0);
        } else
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

	}

    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}

/*
 * At y = 0 or below, it raises LevelManager.bfBombDrop, shows the white fade-in object and removes
 * itself.
 */
using UnityEngine;

public class bfbombController : MonoBehaviour
{

    public GameObject levelComponents;

    void Update()
    {
        if (GetComponent<Transform>().position.y <= 0)
        {
            LevelManager.bfBombDrop = true;
            LevelManager.fadeInWhite.SetActive(true);
            // Destroy takes effect after this frame, so the flag reset below still runs.
            Destroy(gameObject);
            Constants.BFBOMBSHOT = false;
        }
    }
}

/*
 * Hides the shared white fade overlay held by LevelManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class fadeInWhiteController : MonoBehaviour {

    public void deactivateInWhite()
    {
        LevelManager.fadeInWhite.SetActive(false);
    }
}

/*
 * Sets LevelManager.tutorialPass to true when the tap handler runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class tapToContinueTutorialBtn : MonoBehaviour {

    public void tapToContinue() {
        LevelManager.tutorialPass = true;
    }
}

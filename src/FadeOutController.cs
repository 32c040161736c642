/*
 * Leaves the active scene by its build index: index 0 goes to MainMenuScreen, index 4 to
 * GameScene, and index 1 or any other index changes nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeOutController : MonoBehaviour
{
    public void unloadAndLoadScene()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        switch (currentScene.buildIndex)
        {
            case 0:
                SceneManager.UnloadSceneAsync(0);
                SceneManager.LoadScene("MainMenuScreen");
                break;
            case 1:
                break;
            case 4:
                SceneManager.UnloadSceneAsync(4);
                SceneManager.LoadScene("GameScene");
                break;
            
        }
    }
}

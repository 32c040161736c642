/*
 * Fades its sprite toward transparent once mustFade is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class titleScreen : MonoBehaviour {

    private bool canFade;
    private Color alphaColor;
    private float timeToFade = 1.5f;

    // Use this for initialization
    void Start() {
        canFade = false;
        // The fade target is the starting color with alpha set to 0.
        alphaColor = GetComponent<SpriteRenderer>().material.color;
        alphaColor.a = 0;

    }

    // Update is called once per frame
    void Update() {
        if (canFade)
        {
            // Lerping by 1.5 × deltaTime each frame approaches the target exponentially: at 60
            // fps, about 22% of the alpha remains after one second.
            GetComponent<SpriteRenderer>().material.color = Color.Lerp(GetComponent<SpriteRenderer>().material.color, alphaColor, timeToFade * Time.deltaTime);
        }
    }

    public void mustFade()
    {
        canFade = true;
    }
}

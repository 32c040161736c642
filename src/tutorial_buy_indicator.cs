/*
 * Bobs a tutorial marker up and down, five units either side of where it starts. Two flags choose
 * the direction, and the marker flips them once it passes the upper or lower bound.
 */
using UnityEngine;

public class tutorial_buy_indicator : MonoBehaviour {
    float moveDown;
    float moveUp;

    bool onDestinationUp;
    bool onDestinationDown = true;

    float signalSpeedY = 40f;

	// Use this for initialization
	void Start () {
        // The bounds come from the start position, so moving the marker later does not shift its
        // band.
        moveDown = GetComponent<RectTransform>().position.y - 5f;
        moveUp = GetComponent<RectTransform>().position.y + 5f;
	}
	
	// Update is called once per frame
	void Update () {
        if (onDestinationDown) {
            // The target lies one unit past the bound, so the marker always crosses it and the
            // check below flips direction. At 40 units per second and 60 frames per second, each
            // step is about 0.67 units.
            GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(GetComponent<RectTransform>().position.x, GetComponent<RectTransform>().position.y, 1.0f), new Vector3(GetComponent<RectTransform>().position.x, moveUp + 1f, 1.0f), signalSpeedY * Time.deltaTime);
        }
        if (onDestinationUp) {
            GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(GetComponent<RectTransform>().position.x, GetComponent<RectTransform>().position.y, 1.0f), new Vector3(GetComponent<RectTransform>().position.x, moveDown - 1f, 1.0f), signalSpeedY * Time.deltaTime);
        }
        if (GetComponent<RectTransform>().position.y <= moveDown) {
            onDestinationDown = true;
            onDestinationUp = false;
        }
        if (GetComponent<RectTransform>().position.y >= moveUp) {
            onDestinationUp = true;
            onDestinationDown = false;
        }
    }
}

/*
 * Bobs a tutorial marker up and down within five units of its start and logs each move to the
 * console. Two flags hold the direction, starting upward, and are swapped when the position
 * crosses moveUp or moveDown.
 */
using UnityEngine;

public class tutorial_move_indicator : MonoBehaviour {
    float moveDown;
    float moveUp;

    bool onDestinationUp;
    bool onDestinationDown = true;

    float signalSpeedY = 40f;

    // Use this for initialization
    void Start () {
        moveDown = GetComponent<RectTransform>().position.y - 5f;
        moveUp = GetComponent<RectTransform>().position.y + 5f;

    }
	
	// Update is called once per frame
	void Update () {
        if (onDestinationDown) {
            // These logs run on every frame the marker moves, so the console gets two lines per
            // frame.
            Debug.Log("onDestinationDown, moving Up!");
            // The marker heads for a point one unit above moveUp, so it crosses the bound instead
            // of stopping short. The z position is forced to 1 on every step.
            GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(GetComponent<RectTransform>().position.x, GetComponent<RectTransform>().position.y, 1.0f), new Vector3(GetComponent<RectTransform>().position.x, moveUp + 1f, 1.0f), signalSpeedY * Time.deltaTime);
            Debug.Log(GetComponent<RectTransform>().position.y);
        }
        if (onDestinationUp) {
            Debug.Log("onDestinationUp, moving Down!");
            GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(GetComponent<RectTransform>().position.x, GetComponent<RectTransform>().position.y, 1.0f), new Vector3(GetComponent<RectTransform>().position.x, moveDown - 1f, 1.0f), signalSpeedY * Time.deltaTime);
            Debug.Log(GetComponent<RectTransform>().position.y);
        }
        // Because the marker reverses only after crossing a bound, it can overshoot by up to one
        // frame's step. At 40 units per second, a full 10-unit pass takes about a quarter second.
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

/*
 * Bobs a tutorial marker vertically within a ten-unit band centred on its start position.
 * Direction flags start upward and flip when the marker passes either edge of the band.
 */
using UnityEngine;

public class tutorial_shoot_indicator : MonoBehaviour {
    float moveDown;
    float moveUp;

    bool onDestinationUp;
    bool onDestinationDown = true;

    float signalSpeedY = 40f;

    // Use this for initialization
    void Start () {
        // The band is fixed here from the starting y and does not change afterwards.
        moveDown = GetComponent<RectTransform>().position.y - 5f;
        moveUp = GetComponent<RectTransform>().position.y + 5f;
    }
	
	// Update is called once per frame
	void Update () {
        if (onDestinationDown) {
            // MoveTowards advances at most 40 units per second toward a target one unit beyond
            // moveUp, so the edge is always reached.
            GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(GetComponent<RectTransform>().position.x, GetComponent<RectTransform>().position.y, 1.0f), new Vector3(GetComponent<RectTransform>().position.x, moveUp + 1f, 1.0f), signalSpeedY * Time.deltaTime);
        }
        if (onDestinationUp) {
            GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(GetComponent<RectTransform>().position.x, GetComponent<RectTransform>().position.y, 1.0f), new Vector3(GetComponent<RectTransform>().position.x, moveDown - 1f, 1.0f), signalSpeedY * Time.deltaTime);
        }
        // Both checks run after the move in the same frame, so a reversal takes effect on the next
        // frame.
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

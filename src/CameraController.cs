/*
 * Scrolls the camera left at 300 units per second until x reaches -9600, then reachTheEnd pins it
 * there on every later frame.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private bool reachTheEnd;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(GetComponent<Transform>().position.x > -9600 && reachTheEnd == false)
        {
            GetComponent<Transform>().position = new Vector3(GetComponent<Transform>().position.x - 300 * Time.deltaTime,
                GetComponent<Transform>().position.y, GetComponent<Transform>().position.z);
        }
        else
        {
            // The last step can overshoot past -9600, so x is snapped back to exactly -9600.
            GetComponent<Transform>().position = new Vector3(-9600, GetComponent<Transform>().position.y, GetComponent<Transform>().position.z);
            reachTheEnd = true;
        }
    }
}

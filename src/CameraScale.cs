/*
 * Keeps the view targetWidth / pixelsToUnits world units wide on any screen shape, in edit mode
 * too.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class CameraScale : MonoBehaviour
{
    public Camera thisCamera;
    public int targetWidth = 960;
    public float pixelsToUnits = 1f;

    // Update is called once per frame
    void Update()
    {
        // For example, 1920x1080 gives targetHeight 540 and orthographic size 270.
        int targetHeight = Mathf.RoundToInt(((float)targetWidth / Screen.width) * Screen.height);
        thisCamera.orthographicSize = (targetHeight / pixelsToUnits) / 2;
    }
}

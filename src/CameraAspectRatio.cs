using UnityEngine;

public class CameraAspectRatio : MonoBehaviour
{
    // Set the target aspect ratio using whole numbers e.g. 16x9 or 4x3
    public float targetAspectWidth;
    public float targetAspectHeight;

    // Store our target aspect ratio value
    private float targetAspect;

    void Start()
    {
        // Calculate the target aspect ratio
        targetAspect = targetAspectWidth / targetAspectHeight;

        // Get our screen's current aspect ratio
        float windowAspect = (float)Screen.width / Screen.height;

        // Calculate the target aspect ratio for our current screen
        float scaleWidth = windowAspect / targetAspect;

        // Grab the device's camera component
        Camera deviceCamera = GetComponent<Camera> ();

        // If scalled window is less than original window
        if (scaleWidth < 1f)
        {
            deviceCamera.orthographicSize /= scaleWidth; 
        }
    }
}

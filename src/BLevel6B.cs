/*
 * Sets the orthographic camera size from the screen's aspect ratio so the visible half-width is
 * screenWidth / 200 world units, 3 for 600.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BLevel6B : MonoBehaviour
{
    //camera
    public float screenWidth = 600;
    private float size;
    private float ratio;
    private float screenHeight;

    void Awake()
    {
        var camera = GetComponent<Camera>();
        ratio = (float)Screen.height / Screen.width;
        screenHeight = screenWidth * ratio;
        size = screenHeight / 200;
        camera.orthographicSize = size;
    }
}

/*
 * Moves the camera to a fixed start position and, while GameController.gameOver is set, tweens a
 * zoom to orthographic size 2 and pans horizontally to the ball.
 */
using UnityEngine;
using DG.Tweening;

public class CameraController : MonoBehaviour
{
    public GameObject targetBall;
    Camera cam;

    void Start ()
    {
        transform.position = new Vector3(0,0,-10f);
        cam = Camera.main;
    }

    void Update()
    {
        if (GameController.gameOver)
        {
            cam.DOOrthoSize (2f, 0.2f);
            targetBall = GameObject.FindGameObjectWithTag ("Ball");
            transform.DOMoveX (targetBall.transform.position.x, .2f);
        }
    }
}

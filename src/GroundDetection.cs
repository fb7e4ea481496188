/*
 * Tracks whether this body touches an object tagged Land or Player and for how long, adding to
 * onGroundTime each frame while grounded.
 */
using UnityEngine;

public class GroundDetection : MonoBehaviour
{
    [HideInInspector]
    public bool isGrounded, firstTouchGroundDone;

    [HideInInspector]
    public float onGroundTime;

    void Update()
    {
        if (isGrounded)
        {
            onGroundTime += Time.deltaTime;
        }
    }

    void OnCollisionEnter2D (Collision2D col)
    {
        if (col.collider.tag == "Land" || col.collider.tag == "Player") 
        {
            isGrounded = true;
        }
    }

    void OnCollisionExit2D (Collision2D col)
    {
        // Leaving any such contact clears the state and resets the timer, even if another Land or
        // Player contact remains.
        if (col.collider.tag == "Land" || col.collider.tag == "Player")
        {
            firstTouchGroundDone = true;
            isGrounded = false;
            onGroundTime = 0;
        }
    }
}

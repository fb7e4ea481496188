using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public bool AI;
    public float moveSpeed = 5f;
    public float jumpSpeed = 8f;
    // How near the ball must be for the computer to jump at it
    public float reach = 1.5f;

    Rigidbody2D body;

    void Awake()
    {
        body = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (AI)
        {
            GameObject ball = GameObject.FindGameObjectWithTag("Ball");
            if (ball != null)
            {
                float distance = ball.transform.position.x - transform.position.x;
                Move(Mathf.Sign(distance));
                if (Mathf.Abs(distance) < reach)
                {
                    Jump();
                }
            }
        }
    }

    public void Jump()
    {
        body.velocity = new Vector2(body.velocity.x, jumpSpeed);
    }

    public void Move(float direction)
    {
        body.velocity = new Vector2(direction * moveSpeed, body.velocity.y);
    }
}

/*
 * Pushes the ball away when it hits this object, along this object's up direction scaled by
 * touchForce, and sets that force to zero once the game is over so later hits add nothing.
 */
using UnityEngine;

public class fuerzaBola : MonoBehaviour
{
    public GameObject ball;

    public bool perfectTouch = false;

    // The force giving
    public float touchForce = 100;

    private void OnCollisionEnter2D(Collision2D col)
    {
        // If i put here if(col.gameObject.tag == "Ball") != null, the balls sinks
        if (col.gameObject.tag == "Ball")
        {
            // With touchForce 100 and up pointing straight up, the ball receives a force of (0,
            // 100).
            col.gameObject.GetComponent<Rigidbody2D>().AddForce(transform.up * touchForce);
        }

        if (col.gameObject.tag == "Ball" && col.gameObject.tag == "PerfectTouch")
        {
            ball.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, touchForce));
            perfectTouch = true;
        }
    }

    void Update()
    {
        if (GameController.instance.gameOver)
        {
            touchForce = 0;
        }
    }
}

/*
 * Each physics step sets the rigidbody's horizontal velocity to cloudSpeed, whatever the game
 * state.
 */
using UnityEngine;

public class ScrollClouds : MonoBehaviour
{
    Rigidbody2D rb2d;
    public float cloudSpeed = -0.5f;
    void FixedUpdate()
    {
            rb2d = GetComponent<Rigidbody2D>();
            rb2d.velocity = new Vector2(cloudSpeed, 0);
    }


}

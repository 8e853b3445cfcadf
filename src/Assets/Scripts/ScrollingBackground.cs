/*
 * Same pattern as the trees, but it uses GameController's shared scrollSpeedFloor, so every floor
 * piece moves at one speed.
 */
using UnityEngine;

public class ScrollingBackground : MonoBehaviour
{
    Rigidbody2D rb2d;
    void FixedUpdate()
    {
        if (GameController.instance.isMoving == true)
        {
            rb2d = GetComponent<Rigidbody2D>();
            rb2d.velocity = new Vector2(GameController.instance.scrollSpeedFloor, 0);
        }
        else if (rb2d != null)
        {
            rb2d.velocity = Vector2.zero;
        }
    }


}

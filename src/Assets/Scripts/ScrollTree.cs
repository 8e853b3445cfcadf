/*
 * While GameController.isMoving is true the tree moves at scrollSpeedTree; otherwise it stops once
 * a rigidbody has been fetched.
 */
using UnityEngine;

public class ScrollTree : MonoBehaviour
{
    Rigidbody2D rb2d;
    public float scrollSpeedTree = -0.5f;
    void FixedUpdate()
    {
        if (GameController.instance.isMoving == true)
        {
            rb2d = GetComponent<Rigidbody2D>();
            rb2d.velocity = new Vector2(scrollSpeedTree, 0);
        }
        else if (rb2d != null)
        {
            rb2d.velocity = Vector2.zero;
        }
    }


}

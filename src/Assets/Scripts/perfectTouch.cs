/*
 * Watches two trigger conditions. perfect is true while a "Ball"-tagged collider stays inside, but
 * any other collider's stay callback sets it back to false. perfect2 is true from entering until
 * exiting of a "Foots" collider. In each physics step where both hold, masterTouch freezes the
 * ball's x position for one second and then clears all constraints.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class perfectTouch : MonoBehaviour
{
    public GameObject ball;
    public bool perfect;
    public bool perfect2;
    public float touchForce = 100f;

    Rigidbody2D rb2d;
    // Start is called before the first frame update
    void Start()
    {
        ball.GetComponent<Rigidbody2D>();
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Ball")
        {
            perfect = true;
        }
        else
            perfect = false;

    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Foots")
        {
            perfect2 = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Foots")
        {
            perfect2 = false;
        }
    }


    /// <summary>
    /// A new coroutine starts in every physics step where both flags stay true, so several can
    /// overlap; each one clears the constraints one second after it started.
    /// </summary>
    private void FixedUpdate()
    {
        if (perfect == true && perfect2 == true)
        {
            StartCoroutine(masterTouch());
        }
    }

    private IEnumerator masterTouch()
    {
        ball.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionX;
        yield return new WaitForSeconds(1);
        ball.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
    }

}

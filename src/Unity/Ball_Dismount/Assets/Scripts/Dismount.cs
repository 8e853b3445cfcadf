/*
 * Once the game is over, hands this body to physics by making its Rigidbody2D non-kinematic and
 * stopping its animator.
 */
using UnityEngine;

public class Dismount : MonoBehaviour
{
    private Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        if (GameController.instance.gameOver)
        {

            GetComponent<Rigidbody2D>().isKinematic = false;
            if (anim != null)
            {
                anim.enabled = false;
            }
        }
    }
}

/*
 * Recycles the tree: once it passes x = -2.8 it jumps to a random x between 3 and 3.5, with y 0
 * and z taken from zPosition.
 */
using UnityEngine;

public class RepeatTree : MonoBehaviour
{
    private BoxCollider2D groundCollider;
    private float groundHorizontalLength;
    public float zPosition;


    void Update()
    {
        if (transform.position.x < -2.8f)
        {
            RepositionBackground();
        }
    }


    private void RepositionBackground()
    {        
        Vector3 groundOffSet = new Vector3(Random.Range(3, 3.5f), 0, zPosition);
        transform.position = groundOffSet;

    }

}// CLASS REPEAT TREES

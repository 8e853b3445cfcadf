using UnityEngine;

public class RepeatBackground : MonoBehaviour

{
    private BoxCollider2D groundCollider;
    private float groundHorizontalLength;

    // Start is called before the first frame update
    void Start()
    {
        groundCollider = GetComponent<BoxCollider2D>();
        groundHorizontalLength = groundCollider.size.x * 2.18f;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x < -groundHorizontalLength)
        {
            RepositionBackground();
        }

    }


    private void RepositionBackground()
    {
        Vector3 groundOffSet = new Vector3(groundHorizontalLength * 2f, 0, 0);
        transform.position = transform.position + groundOffSet;


    }

}// CLASS REPEAT BACKGROUND

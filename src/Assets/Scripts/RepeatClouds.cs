using UnityEngine;

public class RepeatClouds : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (transform.position.x <= -3)
        {
            RepositionBackground();
        }
    }


    private void RepositionBackground()
    {
        Vector2 groundOffSet = new Vector2(3, Random.Range(4f, 5f));
        transform.position = groundOffSet;
        

    }

}// CLASS REPEAT CLOUDS

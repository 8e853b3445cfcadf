using UnityEngine;

public class RepeatCoins : MonoBehaviour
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
        Vector2 groundOffSet = new Vector2(3f, Random.Range(1f, 3f));
        transform.position = groundOffSet;
        gameObject.SetActive(true);


    }

}// CLASS REPEAT COINS

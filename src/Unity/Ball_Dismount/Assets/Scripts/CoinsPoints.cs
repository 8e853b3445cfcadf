/*
 * Runs a single reusable coin: touching the ball adds one to the run's coin count, plays the
 * counter animation and sound, hides the sprite and saves the count as actualCoins. In Update the
 * coin is moved back to the right once it scrolls to x -3 or less, and the run count is written to
 * the CoinsText label every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsPoints : MonoBehaviour
{
    private Text CoinsText;
    private Animator coinCounter;

    private int currentBalance;

    private int currencyInRun;

    public float lifetime = 3;

    SpriteRenderer sprite;

    void Awake()
    {
        gameObject.SetActive(true);

        sprite = gameObject.GetComponent<SpriteRenderer>();

        currentBalance = SaveManager.Instance.state.coins;

        CoinsText = GameObject.Find("CoinsText").GetComponent<Text>();
        coinCounter = GameObject.Find("CoinCounter").GetComponent<Animator>();

        if (CoinsText != null)
        {
            CoinsText.text = currencyInRun.ToString();
        }

        // Starts each run at zero both in the save state and in the local counter.
        SaveManager.Instance.state.actualCoins = 0;
        currencyInRun = 0;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        //player
        if (otherCollider.gameObject.tag == "Ball")
        {
            currencyInRun += 1;
            coinCounter.SetTrigger("Coin!");
            AudioManagerSFX.instance.Play("Coin");

            CoinsText = GameObject.Find("CoinsText").GetComponent<Text>();

            if (CoinsText != null)
            {
                CoinsText.text = currencyInRun.ToString();
            }

            // Die only hides the sprite and saves, so the object keeps running and can be reused.
            Die();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // If we want to see our coins in real time
        CoinsText = GameObject.Find("CoinsText").GetComponent<Text>();
        currentBalance = SaveManager.Instance.state.coins;
        

        // Recycles the coin after it passes x = -3 instead of creating new ones.
        if (this.transform.position.x <= -3)
        {
            RepositionBackground();
           
        }

        if (CoinsText != null)
        {
            CoinsText.text = currencyInRun.ToString();
        }

        // If the player dies
        if (GameController.instance.gameOver)
        {
            OnGameOver();
        }
    }

    void OnGameOver()
    {
    }

    void Die()
    {
        sprite.enabled = false;
        
        SaveManager.Instance.state.actualCoins = currencyInRun;
        SaveManager.Instance.Save();
    }

    private void RepositionBackground()
    {
        // Places the coin at x 3 with a random height between 1 and 3, e.g. (3, 2.4), and shows
        // the sprite again.
        Vector2 coinOffset = new Vector2(3, Random.Range(1f, 3f));
        transform.position = coinOffset;
        sprite.enabled = true;
    }    
}

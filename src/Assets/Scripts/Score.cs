/*
 * Counts bounces during a round. Each collision with a "Foots"-tagged object before game over adds
 * one to both the local score and SaveManager's state.score, refreshes the label, frees the
 * rigidbody and plays "Bounce". When GameController reports game over, Update saves any new
 * highscore and shows the score panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public Text countText;
    private int score;
    private int highScore;
    public Text Leader;
    public Text recordText;
    public Text CoinsText;
    public GameObject actualScore;
    public GameObject actualHighscore;
    public GameObject record;
    public GameObject recordBack;

    Rigidbody2D rb2d;
    public GameObject spawn;

    void Start()
    {
        score = 0;
        // The saved round score is reset too, so each round starts from zero.
        SaveManager.Instance.state.score = 0;
        countText.text = score.ToString();
        LoadHighScore();
        Leader.text = "Max.: " + highScore.ToString();
        rb2d = gameObject.GetComponent<Rigidbody2D>();

    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Foots" && !GameController.instance.gameOver)
        {

            score = score + 1;
            SaveManager.Instance.state.score ++;
            countText.text = score.ToString();
            // Clears any position freeze on this rigidbody so it moves freely after a hit.
            rb2d.constraints = RigidbodyConstraints2D.None;


            AudioManagerSFX.instance.Play("Bounce");
        }
    }


    private void Update()
    {

        if (GameController.instance.gameOver == true)
        {
            SaveScore();
            // Disabling the component stops Update, so SaveScore and the panel display run only
            // once per round.
            enabled = false;

            actualScore.gameObject.SetActive(true);
            actualHighscore.gameObject.SetActive(true);


        }
    }

    private void SaveScore()
    {
        // The comparison uses the value loaded in Start. For example, with a highscore of 12 and a
        // score of 15, 15 is saved, the record banner flashes and its text reads "New HighScore:
        // 15 !".
        if (score > highScore)
        {
            SaveManager.Instance.state.highScore = score;
            SaveManager.Instance.Save();
            StartCoroutine(RecordPrint());

            recordText.text = "New HighScore: " + SaveManager.Instance.state.highScore.ToString() + " !";
        }
    }

    public void LoadHighScore()
    {
        highScore = SaveManager.Instance.state.highScore;
    }


    /// <summary>
    /// Blinks the record banner at 0.5 s intervals, and it ends visible after 3 seconds.
    /// </summary>
    private IEnumerator RecordPrint()
    {
        record.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        record.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        record.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        record.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        record.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        record.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        record.gameObject.SetActive(true);

    }

}// CLASS

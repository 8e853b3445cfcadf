/*
 * Ends the run or offers a continue when the ball hits this collider. With a score of 4 or less
 * the game finishes unless already over; from 5 upward movement is locked, the reload panel opens
 * if no ad has played, and the reload script is enabled. Once adPlay is set, a hit finishes the
 * game.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
    public GameObject ball;

    public GameObject gameOverMenu;

    public GameObject reloadPanel;

    public ReloadBar reloadScript;

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Ball" && PlayerPrefs.GetInt("gameOver") == 0 && SaveManager.Instance.state.score <= 4)
        {
            GameController.instance.finish();
        }

        if (col.gameObject.tag == "Ball" && SaveManager.Instance.state.score >= 5)
        {
            GameController.instance.canMoveRight = false;
            GameController.instance.canMoveLeft = false;

            // This let the ad play one time
            if (GameController.instance.adPlay == false)
            {
                reloadPanel.SetActive(true);
            }


            reloadScript.enabled = true;

        }

        // After the ad play a little bit, its going to gameOverMenu
        if (col.gameObject.tag == "Ball" && GameController.instance.adPlay == true)
        {
            GameController.instance.finish();
        }
    }

}

/*
 * Decides on Awake whether to show the tutorial. A stored "Tut" of 0 (also the value when the key
 * is missing, and what MenuScene.repeatTut writes) runs tut. tut shows both tutorial panels, hides
 * GameController's start prompt, changes the ball's constraints and writes 1 so later loads skip
 * it.
 */
using UnityEngine;

public class TutorialNone : MonoBehaviour
{

    int TutYes = 0;    
    int TutNo = 1;
    int tutResult;
    public GameObject firstTut;
    public GameObject secTut;

    void Awake()
    {
        tutResult = PlayerPrefs.GetInt("Tut");

        if(tutResult == TutYes)
        {
            tut();
            print("tutorial succesfull");
        }
        if(tutResult == TutNo)
        {
            return;
        }
    }
    public void tut()
    {
        firstTut.SetActive(true);

        GameController.instance.canMoveLeft = false;
        GameController.instance.pressToStart.SetActive(false);
        GameController.instance.ball.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionX;
        GameController.instance.ball.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionY;
        GameController.instance.canMoveLeft= true;
        secTut.SetActive(true);

        // Storing TutNo makes the next Awake take the early-return branch.
        tutResult = TutNo;
        PlayerPrefs.SetInt("Tut", tutResult);
        
    }

    public void secondTut()
    {

    }
}

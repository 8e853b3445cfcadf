using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{

    public static GameController instance;

    public GameObject ball;
    public Transform ballTransform;

    public GameObject record;

    public GameObject gameOverMenu;

    public GameObject pressToStart;

    public GameObject bodyUp;

    public bool gameOver = false;

    public bool isMoving;

    // this is for the animations
    public Animator animRight;
    public Animator animLeft;
    public Animator animShorts;
    public Animator handRight;
    public Animator handLeft;

    public Animator cameraMove;

    public Animator fullBody;
    public Animator body;
    // This is for the dust that follows the ball
    public Animator DustSprite;

    public GameObject coin;

    public bool tutorial = false;
    private int TutNo = 1;
    public int TutYes = 0;
    public int Tutorial;

    public GameObject firstTut;
    public GameObject secTut;

    public GameObject thumbRight;
    public GameObject thumbLeft;


    private Score scoreManager;
    public int coinsInGame;

    private int dayOrNight;
    public GameObject nightBack;

    // Variables for having a rewarded ad with reedem for one soft currency
    public bool adPlay = false;

    public bool touchesDones = false;


    // variables for moving left or right
    public bool canMoveRight = true;
    public bool canMoveLeft = true;

    public float scrollSpeedFloor = -1.5f;
    public float scrollSpeedBackground = -0.5f;

    void Awake()
    {

        ball = ballTransform.GetChild(SaveManager.Instance.state.activeBall).gameObject;

        // This sets the varibale at false, so the ad can get display more than once
        adPlay = false;

        // This sets teh varibale at false, so the player can read the touch actionssssss
        touchesDones = false;

        AudioManager.instance.PlayLoop("MainSound");

        PlayerPrefs.SetInt("gameOver", 0);

        scoreManager = FindObjectOfType<Score>();

        scoreManager.LoadHighScore();

        gameOver = false;

        Tutorial = PlayerPrefs.GetInt("Tut");

        // Tutorial is the custom tutorial function with the bar and stuff
        if (Tutorial == TutYes)
        {
            tut();
            print("tutorial succesfull");

            ball = ballTransform.GetChild(0).gameObject;
        }

        // Press to start when is done the uot
        if (Tutorial == TutNo)
        {
            pressToStart.gameObject.SetActive(true);

            ball = ballTransform.GetChild(SaveManager.Instance.state.activeBall).gameObject;
        }

        // This ensures there just one game controller setup - singleton
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        // Set up to generate only 2 game modes - day and night
        dayOrNight = Random.Range(0, 2);

        if (dayOrNight == 0) // 0 means day
        {
            nightBack.gameObject.SetActive(false);
        }
        else // 1 equals night
        {
            nightBack.gameObject.SetActive(true);
        }

        SaveManager.Instance.state.actualCoins = 0;
    }

    void Update()
    {
        #region touch controller
        // touch A
        if (Input.GetButton("Fire1")) // Dicho en español = (si presionas teclado ESPACIO - o mause[0] o touch)
        {
            if (Input.mousePosition.x > Screen.width / 2)
            {
                moveRight();
                // Se define la velocidad en X y en Y solo si NO empezo el juego
                pressToStart.gameObject.SetActive(false);

                if (Tutorial == TutYes)
                {
                    firstTut.SetActive(false);
                    thumbRight.SetActive(false);
                    StartCoroutine(tutTime());
                }

            }
        }

        // touch B
        if (Input.GetButton("Fire1"))
        {
            if (Input.mousePosition.x <= Screen.width / 2)
            {
                moveLeft();

                // Se define la velocidad en X y en Y solo si NO empezo el juego
                pressToStart.gameObject.SetActive(false);

                secTut.SetActive(false);
                thumbLeft.SetActive(false);
            }

        }
        #endregion
    }

    // function that terminates the game so the panel for retry game shows
    public void finish()
    {
        gameOverMenu.gameObject.SetActive(true);
        PlayerPrefs.SetInt("gameOver", 1);
        gameOver = true;

        canMoveRight = false;
        canMoveLeft = false;

        PlayerPrefs.SetInt("Tut", TutNo);
    }

    private void moveRight()
    {
        if (canMoveRight)
        {
            animRight.SetTrigger("mover");
            animLeft.SetTrigger("onTouch");

            animShorts.SetTrigger("RightTouch");
            handLeft.SetTrigger("handTouch");
            cameraMove.SetTrigger("Boing");

            fullBody.SetTrigger("moveBody");
            body.SetTrigger("left_arm");

            handRight.SetTrigger("handBack");

            // This tells when the hand can be moved
            canMoveLeft = true;
            canMoveRight = false;

            StartCoroutine(SideSwingCo());
            StartCoroutine(Dust());

            HingeJoint2D hinge = bodyUp.GetComponent<HingeJoint2D>();
            JointMotor2D motor = hinge.motor;

            coin.SetActive(true);

            //this is for the relish of the new speed
            motor.motorSpeed = 20;
            hinge.motor = motor;
        }
    }

    private void moveLeft()
    {
        if (canMoveLeft)
        {
            animLeft.SetTrigger("mover");
            animRight.SetTrigger("onTouch");

            animShorts.SetTrigger("LeftTouch");
            handRight.SetTrigger("handTouch");
            cameraMove.SetTrigger("Boing");

            fullBody.SetTrigger("moveBody");
            body.SetTrigger("right_arm");

            handLeft.SetTrigger("handBack");

            // This tells when the hand can be moved
            canMoveRight = true;
            canMoveLeft = false;

            StartCoroutine(SideSwingCo());
            StartCoroutine(Dust());


            HingeJoint2D hinge = bodyUp.GetComponent<HingeJoint2D>();

            JointMotor2D motor = hinge.motor;

            coin.SetActive(true);

            //this is for the relish of the new speed
            motor.motorSpeed = 20;
            hinge.motor = motor;
        }
    }

    private IEnumerator SideSwingCo()
    { //make repeat samet body until certain time then remove animation

        isMoving = true;
        yield return new WaitForSeconds(.7f);
        isMoving = false;
    }

    private IEnumerator Dust()
    { //make repeat samet body until certain time then remove animation

        yield return new WaitForSeconds(.5f);
        DustSprite.SetTrigger("Dust");
    }

    // first function 
    public IEnumerator masterTouch()
    {
        ball.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionX;
        yield return new WaitForSeconds(3);
        ball.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
    }
    #region tutorial

    // Animation tutorial
    public void tut()
    {
        firstTut.SetActive(true);

        // Player doesnt move to start
        canMoveLeft = false;

        thumbRight.SetActive(true);
    }

    // Time between tutorials changing
    public IEnumerator tutTime()
    {
        yield return new WaitForSeconds(1.25f);
        ball.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;

        canMoveLeft = true;
        secondTut();
    }

    // Second tutorial part
    public void secondTut()
    {
        secTut.SetActive(true);

        thumbLeft.SetActive(true);

        tutorial = false;
        Tutorial = TutNo;
        PlayerPrefs.SetInt("Tut", Tutorial);
    }
    #endregion tutorial

    public void PlayAgain()
    {
        SceneManager.LoadScene("Gameplay");

        // Also if i can make it works the rewarded thing
        SaveManager.Instance.state.coins += SaveManager.Instance.state.actualCoins;

        Destroy(instance);
    }
}

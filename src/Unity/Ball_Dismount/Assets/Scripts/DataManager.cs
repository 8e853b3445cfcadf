/*
 * Fills the game over and menu texts with the best score, the run's coins and the total balance
 * from SaveManager, and starts the Facebook SDK and score calls on Awake. Its button handlers open
 * or close panels, load the menu while adding the run's coins to the saved total, clear the save
 * entry, or restart the tutorial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook.Unity;
using UnityEngine.UI;


public class DataManager : MonoBehaviour
{
    public GameObject deleteButton;

    public GameObject aboutUs;

    public GameObject GameManage;

    public GameObject advertisement;
    public Text adText;

    public GameObject rewardPanel;

    // This is the highScore
    private int highScore;
    private int coinsCounter;

    public Text Leader;

    public Text Coins;

    public Text TotalCoins;

    void Awake()
    {
        // InitCallback runs once the SDK finishes starting and activates the app only if
        // initialization worked.
        FB.Init(InitCallback);

        FBManager.Instance.SetScore();
        FBManager.Instance.QueryScores();

        coinsCounter = SaveManager.Instance.state.actualCoins;
        highScore = SaveManager.Instance.state.highScore;

        // This calls specifically the variables only when the SceneGameOver get called
        coinsCounter = SaveManager.Instance.state.actualCoins;
                
        if (Leader != null)
        {
            Leader.text = "Max.: " + highScore.ToString();
        }

        if (Coins != null)
        {
            Coins.text = coinsCounter.ToString();
        }

        if (TotalCoins != null)
        {
            TotalCoins.text = "Total: " + SaveManager.Instance.state.coins.ToString();
        }

        // This keeps the data of the coins if i get another score
        SaveManager.Instance.state.actualCoins = 0;

    }

    // Start is called before the first frame update
    void Start()
    {
        highScore = SaveManager.Instance.state.highScore;
        coinsCounter = SaveManager.Instance.state.actualCoins;

        if (Leader != null)
        {
            Leader.text = "Max.: " + highScore.ToString();
        }

       

        if (Coins != null)
        {
            Coins.text = coinsCounter.ToString();
        }

    }

    // Update is called once per frame
    void Update()
    {
        // The total is refreshed every frame so it follows balance changes made while this scene
        // is open.
        if (TotalCoins != null)
        {
            TotalCoins.text = "Total: " + SaveManager.Instance.state.coins.ToString();
        }

    }

    private void InitCallback()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
            Debug.Log("Succesful iniciated");
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }

    public void DeleteScore()
    {
        // Menu runs first, so its save happens before the "save" key is removed from PlayerPrefs.
        Menu();
        PlayerPrefs.DeleteKey("save");
    }

    public void DeleteButtonYes()
    {
        deleteButton.gameObject.SetActive(true);
    }

    public void DeleteButtonNo()
    {
        deleteButton.gameObject.SetActive(false);
    }

    public void Menu()
    {
        // LoadScene takes effect after the current frame, so the coin transfer and save below
        // still run.
        SceneManager.LoadScene("Menu 2.0");

        // Adds the run's coins to the saved total, e.g. 120 in total and 7 in the run gives 127.
        SaveManager.Instance.state.coins += SaveManager.Instance.state.actualCoins;
        SaveManager.Instance.Save();

    }

    public void AboutUs()
    {
        aboutUs.gameObject.SetActive(true);
    }

    public void AboutUsClose()
    {
        aboutUs.gameObject.SetActive(false);
    }

    public void RepeatTut()
    {
        // GameController treats a "Tut" value of 0 as its tutorial value, so the reloaded gameplay
        // scene starts the tutorial.
        PlayerPrefs.SetInt("Tut", 0);

        SceneManager.LoadScene("Gameplay");
    }
}

/*
 * Runs the main menu. Start plays the background music, calls FBManager's SetScore and
 * QueryScores, makes the screen opaque so Update can fade it in, and fills the coin and highscore
 * labels. It then builds the ball shop and restores the music and SFX toggles from PlayerPrefs.
 * The navigation buttons only set desiredMenuPosition, and Update eases the menu container toward
 * it every frame. The ball shop keeps two indices: selectedBallIndex is the highlighted button and
 * activeBallIndex is the saved ball in use. OnBallSelect and OnBallBuySet read both indices, and
 * SetBall writes the active one through SaveManager.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuScene : MonoBehaviour {
    

    private CanvasGroup fadeGroup;
    /// <summary>
    /// Alpha drops by 0.33 for each second since the scene loaded, so the fade reaches 0 after
    /// about 3 seconds (1 / 0.33 ≈ 3.03).
    /// </summary>
    private float fadeInSpeed = 0.33f;
    /// <summary>
    /// Warning panel shown by OnBallBuySet when BuyBall fails; CloseWarm hides it.
    /// </summary>
    public GameObject Warm;

    
    public GameObject deleteButton;
    public GameObject aboutUs;

    //audio
    Transform audioPanel;
    int audioSaver;
    GameObject SFXObject;
    Transform SFXPanel;
    int SFXSaver;


    public RectTransform menuContainer;
    public Transform ballPanel;
    public Transform headPanel;

    /// <summary>
    /// Price for each ball, indexed by child position in ballPanel, so the panel should have no
    /// more children than these nine entries; ball 0 is free.
    /// </summary>
    private int[] ballCost = new int[] { 0, 50, 100, 250, 500, 500, 1000, 1500, 2500 };

    /// <summary>
    /// Target anchored position written by NavigateTo and approached gradually in Update.
    /// </summary>
    private Vector3 desiredMenuPosition;

    public Text ballBuySetText;

    public Text coinsText;
    public Text coinsText2;
    public Text coinsText3;

    /// <summary>
    /// Fully transparent; applied to the image on child 1 of an owned ball's button, while unowned
    /// balls keep it white.
    /// </summary>
    private Color unlockedColor = new Color32(0,0,0,0);

    /// <summary>
    /// Ball equipped and saved; only SetBall changes it.
    /// </summary>
    private int activeBallIndex;
    /// <summary>
    /// Ball currently highlighted in the shop; it starts at 0, which affects the first OnBallSelect
    /// call in Start.
    /// </summary>
    private int selectedBallIndex;

    public Text highscore;

    private void Start() {

        AudioManager.instance.PlayBack("MainSound");
        SFXObject = AudioManagerSFX.instance.gameObject;

        FBManager.Instance.SetScore();
        FBManager.Instance.QueryScores();

        // Takes the first CanvasGroup found in the scene as the fade overlay and starts it opaque.
        fadeGroup = FindObjectOfType<CanvasGroup>();

        fadeGroup.alpha = 1;

        UpdateCoinsText();

        InitBallShop();

        // OnBallSelect runs first so the saved ball is highlighted. If the saved ball is 0 it
        // returns early because selectedBallIndex is already 0, and InitBallShop has already
        // scaled that button. SetBall then records the active index, sets the label to "Current"
        // and saves.
        OnBallSelect(SaveManager.Instance.state.activeBall);
        SetBall(SaveManager.Instance.state.activeBall);

        // Active Highscore debajo del Play. Pasa la variables highScore dentro de SaveManager a mi variable texto Highscore (highscore.text)
        highscore.text = "Highscore: " + SaveManager.Instance.state.highScore;

        //audio
       if(PlayerPrefs.GetInt("audio") == 0)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so on a first launch music counts as
            // on: the AudioSource is enabled and child 0 of the button is shown while child 1 is
            // hidden.
            audioPanel = GameObject.Find("AudioButton").GetComponent<Transform>();
            FindObjectOfType<AudioManager>().GetComponent<AudioSource>().enabled = true;
            audioPanel.GetChild(0).GetComponent<Image>().enabled = true;
            audioPanel.GetChild(0).GetChild(0).GetComponent<Text>().enabled = true;


            audioPanel.GetChild(1).GetComponent<Image>().enabled = false;
            audioPanel.GetChild(1).GetChild(0).GetComponent<Text>().enabled = false;





        }

        // A stored 1 means music off: the AudioManager's AudioSource is disabled and the button
        // shows child 1 instead of child 0.
        if (PlayerPrefs.GetInt("audio") == 1)
        {
            audioPanel = GameObject.Find("AudioButton").GetComponent<Transform>();
            FindObjectOfType<AudioManager>().GetComponent<AudioSource>().enabled = false;
            audioPanel.GetChild(0).GetComponent<Image>().enabled = false;
            audioPanel.GetChild(0).GetChild(0).GetComponent<Text>().enabled = false;


            audioPanel.GetChild(1).GetComponent<Image>().enabled = true;
            audioPanel.GetChild(1).GetChild(0).GetComponent<Text>().enabled = true;

        }


        // SFX uses the same 0 (on) / 1 (off) scheme, but it switches the whole AudioManagerSFX
        // game object on or off rather than one component.
        if (PlayerPrefs.GetInt("SFX") == 0)
        {
            SFXPanel = GameObject.Find("SFXButton").GetComponent<Transform>();
            SFXObject.SetActive(true);
            SFXPanel.GetChild(0).GetComponent<Image>().enabled = true;
            SFXPanel.GetChild(0).GetChild(0).GetComponent<Text>().enabled = true;





            SFXPanel.GetChild(1).GetComponent<Image>().enabled = false;
            SFXPanel.GetChild(1).GetChild(0).GetComponent<Text>().enabled = false;





        }

        if (PlayerPrefs.GetInt("SFX") == 1)
        {
            SFXPanel = GameObject.Find("SFXButton").GetComponent<Transform>();
            SFXObject.SetActive(false);
            SFXPanel.GetChild(0).GetComponent<Image>().enabled = false;
            SFXPanel.GetChild(0).GetChild(0).GetComponent<Text>().enabled = false;



            SFXPanel.GetChild(1).GetComponent<Image>().enabled = true;
            SFXPanel.GetChild(1).GetChild(0).GetComponent<Text>().enabled = true;



        }
    }

    /// <summary>
    /// Example of the fade: 1.5 s after load the alpha is 1 - 1.5 × 0.33 = 0.505. The Lerp closes
    /// 10% of the remaining gap each frame, so a container 1300 units away is 1170 away after one
    /// frame; the easing speed therefore depends on frame rate.
    /// </summary>
    private void Update() {
        if(fadeGroup != null)
        fadeGroup.alpha = 1 - Time.timeSinceLevelLoad * fadeInSpeed;

        if (menuContainer != null)
        menuContainer.anchoredPosition3D = Vector3.Lerp(menuContainer.anchoredPosition3D, desiredMenuPosition, 0.1f);
    }
    /// <summary>
    /// Only coinsText is written here; it must be called again after any purchase changes the saved
    /// coins.
    /// </summary>
    public void UpdateCoinsText() {
        coinsText.text = SaveManager.Instance.state.coins.ToString();
    }


    /// <summary>
    /// Walks ballPanel's children in order, so child position i is the ball index used by ballCost
    /// and SaveManager. Each button's click is wired to OnBallSelect, and each overlay is coloured
    /// by ownership.
    /// </summary>
    public void InitBallShop()
    {
        int i = 0;

        foreach (Transform bl in ballPanel) {

            // A per-iteration copy is needed because the delegate captures the variable; capturing
            // i itself would give every listener the value i has after the loop ends.
            int currentIndex = i;

            Button ballButton = bl.GetComponent<Button>();
            ballButton.onClick.AddListener(delegate { OnBallSelect(currentIndex); });

            Image ballImg = bl.GetChild(1).GetComponent<Image>();

            ballImg.color = SaveManager.Instance.IsBallOwned(i) ? unlockedColor : Color.white;


            // Enlarges the saved active ball's button to 1.35×; this runs on each pass, but it
            // always targets the same child.
            RectTransform rt = ballPanel.GetChild(SaveManager.Instance.state.activeBall).GetComponent<RectTransform>();
            rt.localScale = Vector3.one * 1.35f;

            i++;
        }
    }

    /// <summary>
    /// Ignores a repeat click on the same ball. Otherwise it enlarges the new button, resets the
    /// previous one to scale 1 and updates the action label. The label reads "Current" for the
    /// equipped ball, "Select" for another owned ball, and otherwise the price, for example "Buy:
    /// 250" for index 3.
    /// </summary>
    public void OnBallSelect(int currentIndex) {

        if (selectedBallIndex == currentIndex) return;

        RectTransform rt = ballPanel.GetChild(currentIndex).GetComponent<RectTransform>(); rt.localScale = Vector3.one * 1.35f;
        RectTransform rt2 = ballPanel.GetChild(selectedBallIndex).GetComponent<RectTransform>(); rt2.localScale = Vector3.one;

        selectedBallIndex = currentIndex;

        if (SaveManager.Instance.IsBallOwned(currentIndex)) {

            if (activeBallIndex == currentIndex) {
                ballBuySetText.text = "Current";
            }
            else {
                ballBuySetText.text = "Select";
            }
        }
        else {
            ballBuySetText.text = "Buy: " + ballCost[currentIndex];
        }
    }

    /// <summary>
    /// Makes the ball active in memory and in SaveManager's state, then saves at once so the choice
    /// persists.
    /// </summary>
    private void SetBall(int index) {
        activeBallIndex = index;

        SaveManager.Instance.state.activeBall = index;

        SaveManager.Instance.Save();

        ballBuySetText.text = "Current";
    }


    /// <summary>
    /// Handles the shop's action button for the highlighted ball. An owned ball is simply equipped.
    /// Otherwise BuyBall is asked to charge ballCost for it: on success the ball is equipped, its
    /// overlay is cleared and the coin label is refreshed; on failure the Warm panel is shown.
    /// </summary>
    public void OnBallBuySet() {

        if (SaveManager.Instance.IsBallOwned(selectedBallIndex)) {
            SetBall(selectedBallIndex);
        }

        else if (SaveManager.Instance.BuyBall(selectedBallIndex, ballCost[selectedBallIndex])) {

            SetBall(selectedBallIndex);

            Image ballImg = ballPanel.GetChild(selectedBallIndex).GetChild(1).GetComponent<Image>();
            ballImg.color = unlockedColor;

            UpdateCoinsText();
        }
        else {
            Debug.Log("not enough money");
            Warm.gameObject.SetActive(true);
        }
    }



    /// <summary>
    /// Maps a page number to a container offset in anchored units: 1 and 2 shift 1300 left or
    /// right, 3 moves 1920 down, and 4 and 5 combine that downward move with a horizontal 1300
    /// shift. Any unknown index falls through to default and behaves like 0.
    /// </summary>
    private void NavigateTo(int menuIndex) {
        switch (menuIndex) {
            default:
            case 0:
                desiredMenuPosition = Vector3.zero;
                break;
            case 1:
                desiredMenuPosition = Vector3.left * 1300;
                break;
            case 2:
                desiredMenuPosition = Vector3.right * 1300;
                break;
            case 3:
                desiredMenuPosition = Vector3.down * 1920;
                break;
            case 4:
                desiredMenuPosition = new Vector3(-1300, -1920, 0);
                break;
            case 5:
                desiredMenuPosition = new Vector3(1300, -1920, 0);
                break;

        }
    }

    public void CloseWarm()
    {
        Warm.gameObject.SetActive(false);

    }

    public void OnPlayClick() {

    }
    public void OnShopClick() {
        NavigateTo(3);
    }


    public void OnShopBallClick() {
        NavigateTo(4);
    }

    public void OnShopClothClick() {
        NavigateTo(5);
    }

    public void OnClasificationClick() {
        NavigateTo(1);
    }
    public void OnSettingsClick() {
        NavigateTo(2);
    }
    public void OnBackClick() {
        NavigateTo(0);
    }

    /// <summary>
    /// Returns from the ball or cloth pages (4 and 5) to the shop page 3, not to the main page.
    /// </summary>
    public void OnShopBackClick() {
        NavigateTo(3);
    }



    public void PlayGame() {
        SceneManager.LoadScene("Gameplay");
        Destroy(GameController.instance);
    }


    /// <summary>
    /// Writing 0 to "Tut" makes TutorialNone run the tutorial on its next Awake in the Gameplay
    /// scene.
    /// </summary>
    public void repeatTut()
    {
     PlayerPrefs.SetInt("Tut", 0);
     SceneManager.LoadScene("Gameplay");       
    }

    /// <summary>
    /// Removes the PlayerPrefs entry under "save" and reloads the "Menu 2.0" scene, so Start runs
    /// again.
    /// </summary>
    public void DeleteScore()
    {
        PlayerPrefs.DeleteKey("save");
        SceneManager.LoadScene("Menu 2.0");

    }

    /// <summary>
    /// Shows the deleteButton panel; DeleteButtonNo hides it again.
    /// </summary>
    public void DeleteButtonYes()
    {

       deleteButton.gameObject.SetActive(true);
    }

    public void DeleteButtonNo()
    {

        deleteButton.gameObject.SetActive(false);
    }


    public void AboutUs()
    {

        aboutUs.gameObject.SetActive(true);
    }
    public void AboutUsClose()
    {

        aboutUs.gameObject.SetActive(false);
    }





    //audio
    public void MusicOn()
    {
        

        // Toggles music from the AudioManager AudioSource's current state. isActiveAndEnabled is
        // true only when the component is enabled and its object is active. Turning music off
        // stores 1 and shows child 1 of the button; turning it on stores 0 and shows child 0,
        // matching how Start reads the value.
        if (FindObjectOfType<AudioManager>().GetComponent<AudioSource>().isActiveAndEnabled)
        {
            FindObjectOfType<AudioManager>().GetComponent<AudioSource>().enabled = false;
            audioPanel = GameObject.Find("AudioButton").GetComponent<Transform>();
            audioPanel.GetChild(0).GetComponent<Image>().enabled = false;
            audioPanel.GetChild(0).GetChild(0).GetComponent<Text>().enabled = false;

    

            audioPanel.GetChild(1).GetComponent<Image>().enabled = true;
            audioPanel.GetChild(1).GetChild(0).GetComponent<Text>().enabled = true;



            audioSaver = 1;

            PlayerPrefs.SetInt("audio", audioSaver);
        }
        else
        {
            FindObjectOfType<AudioManager>().GetComponent<AudioSource>().enabled = true;
            audioPanel = GameObject.Find("AudioButton").GetComponent<Transform>();
            audioPanel.GetChild(0).GetComponent<Image>().enabled = true;
            audioPanel.GetChild(0).GetChild(0).GetComponent<Text>().enabled = true;


            audioPanel.GetChild(1).GetComponent<Image>().enabled = false;
            audioPanel.GetChild(1).GetChild(0).GetComponent<Text>().enabled = false;


            audioSaver = 0;

            PlayerPrefs.SetInt("audio", audioSaver);
        }
       

    }
    /// <summary>
    /// Does nothing until Start has set SFXObject. It toggles that object's active state, swaps the
    /// button's two child icons and stores 1 for off or 0 for on under "SFX".
    /// </summary>
    public void SFXOn()
    {
        if(SFXObject != null)
        {
            if (SFXObject.activeSelf == true)
            {
                SFXObject.SetActive(false);
                SFXPanel = GameObject.Find("SFXButton").GetComponent<Transform>();
                SFXPanel.GetChild(0).GetComponent<Image>().enabled = false;
                SFXPanel.GetChild(0).GetChild(0).GetComponent<Text>().enabled = false;



                SFXPanel.GetChild(1).GetComponent<Image>().enabled = true;
                SFXPanel.GetChild(1).GetChild(0).GetComponent<Text>().enabled = true;

                SFXSaver = 1;


                PlayerPrefs.SetInt("SFX", SFXSaver);
                Debug.Log("workking SFX");

            }
            else
            {
                SFXObject.SetActive(true);
                SFXPanel = GameObject.Find("SFXButton").GetComponent<Transform>();
                SFXPanel.GetChild(0).GetComponent<Image>().enabled = true;
                SFXPanel.GetChild(0).GetChild(0).GetComponent<Text>().enabled = true;




                SFXPanel.GetChild(1).GetComponent<Image>().enabled = false;
                SFXPanel.GetChild(1).GetChild(0).GetComponent<Text>().enabled = false;

                SFXSaver = 0;

                PlayerPrefs.SetInt("SFX", SFXSaver);
            }
        }
    }

}

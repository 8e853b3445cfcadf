/*
 * Initializes Unity Ads at start, keeps a blocking object active on each frame while no ad is
 * ready, and plays a rewarded video on request. When the video finishes, HandleShowResult adds 100
 * coins to the save state and asks the linked MenuScene to redraw its coin text. Skipped or failed
 * videos are only logged.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour
{
    public static UnityAds instance;

    // Used to deactivate other options in the menu if the ad is loading.
    public GameObject buttonBlock;

    public MenuScene menuScene;

    private string gameId = "YOUR_UNITY_ADS_GAME_ID";

    void Awake()
    {

        // Only the first instance registers itself. Later ones stay alive but are not stored.
        if (instance == null)
        {

            instance = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        Advertisement.Initialize(gameId);
    }

    // Update is called once per frame
    void Update()
    {
        if (Advertisement.IsReady())
        {
            buttonBlock.SetActive(false);
        }
        else
        {
            buttonBlock.SetActive(true);
        }
    }

    public void ShowRewardedVideo()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;

        // Nothing plays when no ad is ready, so HandleShowResult is not called.
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");
            SaveManager.Instance.state.coins += 100;
            menuScene.UpdateCoinsText();

        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }
}

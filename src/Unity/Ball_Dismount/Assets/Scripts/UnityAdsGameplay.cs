using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsGameplay : MonoBehaviour
{

    // All this variables below are used on the func to put the ball back in a good spot. 
    public Transform ball;
    public Transform ballPosition;
    private GameObject ballGO;
    private Vector3 originalPosition;
    public GameObject reloadPanel;


    private string gameId = "YOUR_UNITY_ADS_GAME_ID";

    // Start is called before the first frame update
    void Start()
    {
        Advertisement.Initialize(gameId);


        // This code is for initialize the ball GameObject
        ballGO = GameObject.Find("Ball").transform.GetChild(SaveManager.Instance.state.activeBall).gameObject;

        // Initialize the ball transform
        originalPosition = ballGO.transform.position;
    }

    /// <summary>
    /// Does nothing when no ad is ready: the callback never runs and the reload panel stays up.
    /// </summary>
    public void ShowRewardedVideo()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResultGamePlay;

        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", options);
        }
    }

    /// <summary>
    /// Only a finished video restores the ball and hides the reload panel.
    /// </summary>
    void HandleShowResultGamePlay(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed, give it another try to the player");

            // Back to where the ball stood at scene start, since originalPosition is read only
            // once, in Start.
            ballGO.transform.position = originalPosition;

            // Resume and freeze the ball transform
            ballGO.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;

            // This sets true so the ball can get trough the gamemover more time
            GameController.instance.adPlay = true;

            // Both of them set to true, so the ball can keep playing
            GameController.instance.canMoveRight = true;
            GameController.instance.canMoveLeft = true;

            // Turns off the panel to speed the game 
            reloadPanel.SetActive(false);
        }
        else if (result == ShowResult.Skipped)
        {
            // A skipped or failed video changes nothing, so the ball is not restored.
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }
}

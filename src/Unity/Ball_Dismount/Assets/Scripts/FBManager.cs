/*
 * Keeps one FBManager alive across scene loads, initializes the Facebook SDK if it is not ready
 * yet, posts the saved high score and fills a leaderboard text from the app's scores. SetScore
 * reads SaveManager.Instance, so a SaveManager must have woken first. QueryScores hands its answer
 * to ScoresCallback, which writes one line for each entry.
 */
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class FBManager : MonoBehaviour
{
    public static FBManager Instance;

    // The leaderboard on the menu's Clasification panel
    public Text leaderboard;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Instance = this;

        if (!FB.IsInitialized)
        {
            FB.Init();
        }
    }

    // Posts the high score
    public void SetScore()
    {
        Dictionary<string, string> scoreData = new Dictionary<string, string>();
        scoreData["score"] = SaveManager.Instance.state.highScore.ToString();
        FB.API("/me/scores", HttpMethod.POST, null, scoreData);
    }

    public void QueryScores()
    {
        FB.API("/app/scores", HttpMethod.GET, ScoresCallback);
    }

    // One "name: score" line an entry
    void ScoresCallback(IGraphResult result)
    {
        string lines = "";

        // Lines follow the order of the returned data, and each entry must hold a score and a user
        // with a name.
        foreach (object entry in (List<object>)result.ResultDictionary["data"])
        {
            Dictionary<string, object> score = (Dictionary<string, object>)entry;
            Dictionary<string, object> user = (Dictionary<string, object>)score["user"];
            lines += user["name"] + ": " + score["score"] + "\n";
        }

        if (leaderboard != null)
        {
            leaderboard.text = lines;
        }
    }
}

/*
 * Drives the ball shop panel, where each child of BallPanel is a button whose position matches a
 * ball index and a ballCost entry. A click enlarges that entry and sets the action label, and
 * OnBallBuySet then equips an owned ball or tries to buy it through SaveManager. The equipped ball
 * is kept in activeBallIndex and in the save state, and the coin label is refreshed after a
 * purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallShop : MonoBehaviour
{
    public Transform BallPanel;
    GameObject Warm;

    public Text ballBuySetText;
    public Text coinsText;

    private int activeBallIndex;
    private int selectedBallIndex;
    /// <summary>
    /// Indexed by the same position as BallPanel's children.
    /// </summary>
    private int[] ballCost = new int[] { 0, 20, 50, 100, 150, 200 };

    // Start is called before the first frame update
    void Start()
    {

        SaveManager.Instance.state.coins = 100;

        InitShop();
        UpdateCoinsText();

        // Select runs before SetBall: OnBallSelect picks its label from activeBallIndex, and
        // SetBall then overwrites the label with "Current".
        OnBallSelect(SaveManager.Instance.state.activeBall);
        SetBall(SaveManager.Instance.state.activeBall);


    }

    private void UpdateCoinsText()
    {

        coinsText.text = SaveManager.Instance.state.coins.ToString();

    }
    public void InitShop()
    {

        int i = 0;

        foreach (Transform t in BallPanel)
        {
            // Copies the loop counter so each click handler keeps its own index instead of the
            // counter's final value.
            int currentIndex = i;

            Button ballButton = t.GetComponent<Button>();
            ballButton.onClick.AddListener(() =>


            OnBallSelect(currentIndex)
            );

            Image backgroundImage = t.GetComponent<Image>();
            // Owned balls get a white background, unowned ones a black one.
            backgroundImage.color = SaveManager.Instance.IsBallOwned(i) ?
             Color.white : Color.black;

            BallPanel.GetChild(SaveManager.Instance.state.activeBall).GetComponent<RectTransform>()
            .localScale = Vector3.one * 1.075f;


            i++;
        }
    }

    public void OnBallSelect(int currentIndex)
    {
        // Reselecting the current entry does nothing, so a first call with index 0 leaves every
        // scale untouched, because selectedBallIndex starts at 0.
        if (selectedBallIndex == currentIndex)
        {
            return;
        }

        // Enlarges the new entry by 7.5 percent and returns the previous one to normal size.
        BallPanel.GetChild(currentIndex).GetComponent<RectTransform>().localScale = Vector3.one * 1.075f;
        BallPanel.GetChild(selectedBallIndex).GetComponent<RectTransform>().localScale = Vector3.one;

        selectedBallIndex = currentIndex;

        if (SaveManager.Instance.IsBallOwned(currentIndex))
        {
            if (activeBallIndex == currentIndex)
            {
                ballBuySetText.text = "Current";
            }
            else
            {
                ballBuySetText.text = "Select";
            }

        }
        else
        {
            // Unowned balls show their price, e.g. index 3 gives "Buy: 100".
            ballBuySetText.text = "Buy: " + ballCost[currentIndex];
        }
    }

    private void SetBall(int index)
    {

        activeBallIndex = index;


        SaveManager.Instance.state.activeBall = index;
        SaveManager.Instance.Save();

        ballBuySetText.text = "Current";

    }

    public void OnBallBuySet()
    {
        if (SaveManager.Instance.IsBallOwned(selectedBallIndex))
        {

            SetBall(selectedBallIndex);

        }
        else if (SaveManager.Instance.BuyBall(selectedBallIndex, ballCost[selectedBallIndex]))
        {

            // BuyBall was given the price from ballCost; on success the ball is equipped, its
            // panel entry turns white and the coin label is updated.
            SetBall(selectedBallIndex);
            BallPanel.GetChild(selectedBallIndex).GetComponent<Image>().color = Color.white;

            UpdateCoinsText();

        }
        else
        {

            Debug.Log("not enough money");
            // Looks up the Canvas child named Warm by path and shows it when the purchase does not
            // go through.
            Warm = GameObject.Find("Canvas/Warm");

            Warm.gameObject.SetActive(true);

        }
    }

}

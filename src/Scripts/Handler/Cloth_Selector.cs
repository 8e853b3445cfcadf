/*
 * Holds the cloth shop's UI references. UpdateCoinsText writes SaveManager's coin count to all
 * three labels. CloseWarm hides both the warning and the buy panel, and CloseBuyPanel hides only
 * the buy panel. Start does nothing beyond a check of center.
 */
using UnityEngine;
using UnityEngine.UI;


public class Cloth_Selector : MonoBehaviour
{

    public GameObject Warm;
    public GameObject buyPanel;

    public Text buySetText;

    public Text coinsText;
    public Text coinsText2;
    public Text coinsText3;

    public RectTransform center;
    public GameObject MenuSceneObject;

    /// <summary>
    /// Fully transparent, the same value MenuScene uses for owned items.
    /// </summary>
    private Color unlockedColor = new Color32(0, 0, 0, 0);

    private void Start() {

        if (center != null)
        {
            
        }

    }


    private void UpdateCoinsText() {
        coinsText.text = SaveManager.Instance.state.coins.ToString();
        coinsText2.text = SaveManager.Instance.state.coins.ToString();
        coinsText3.text = SaveManager.Instance.state.coins.ToString();
    }

    public void CloseWarm()
    {
        Warm.gameObject.SetActive(false);
        buyPanel.gameObject.SetActive(false);
    }

    public void CloseBuyPanel()
    {

        buyPanel.gameObject.SetActive(false);
    }
}

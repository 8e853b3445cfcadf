using UnityEngine;
using UnityEngine.UI;

// The countdown on the reload panel: the time left to watch a video for a second chance
public class ReloadBar : MonoBehaviour
{
    public Image bar;
    public float seconds = 5f;

    private float timeLeft;

    void Start()
    {
        timeLeft = seconds;
    }

    void Update()
    {
        timeLeft -= Time.deltaTime;
        bar.fillAmount = timeLeft / seconds;

        // No video watched in time: the run ends
        if (timeLeft <= 0)
        {
            gameObject.SetActive(false);
            GameController.instance.finish();
        }
    }
}

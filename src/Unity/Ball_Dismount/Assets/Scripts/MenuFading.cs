/*
 * Fades the first CanvasGroup found from opaque, lowering its alpha by 0.33 per second after the
 * scene loads, e.g. 0.505 at 1.5 seconds.
 */
using UnityEngine;

public class MenuFading : MonoBehaviour
{
    private CanvasGroup fadeGroup;
    private float fadeInSpeed = 0.33f;

    void Start()
    {
        fadeGroup = FindObjectOfType<CanvasGroup>();
        fadeGroup.alpha = 1;
    }

    private void Update()
    {
        fadeGroup.alpha = 1 - Time.timeSinceLevelLoad * fadeInSpeed;
    }
}

/*
 * Shows only one child of this object as the ball model: the first child during the tutorial,
 * otherwise the child at the saved active ball index, after hiding all the others.
 */
using System.Collections.Generic;
using UnityEngine;

public class BallSelector : MonoBehaviour
{
    private List<GameObject> models;
    private int selectionIndex;

    void Start()
    {
        if (GameController.instance.Tutorial == GameController.instance.TutYes)
        {
            selectionIndex = 0;
        }
        else
        {
            selectionIndex = SaveManager.Instance.state.activeBall;
        }

        models = new List<GameObject>();

        foreach (Transform t in transform)
        {
            models.Add(t.gameObject);
            t.gameObject.SetActive(false);
        }

        models[selectionIndex].SetActive(true);

    }
}

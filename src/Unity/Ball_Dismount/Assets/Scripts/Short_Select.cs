/*
 * Hides every child of this object and shows only the one at the saved active short index, so one
 * short model stays visible.
 */
using System.Collections.Generic;
using UnityEngine;

public class Short_Select : MonoBehaviour
{
    private List<GameObject> models;
    private int selectionIndex = 0;

    public void Start()
    {
        selectionIndex = SaveManager.Instance.state.activeShort;
        models = new List<GameObject>();

        foreach (Transform t in transform)
        {
            models.Add(t.gameObject);
            t.gameObject.SetActive(false);
        }

        models[selectionIndex].SetActive(true);
    }
}

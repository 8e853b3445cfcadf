/*
 * Hides every child of this object and shows only the one at the saved active shoe index; an index
 * past the child count throws.
 */
using System.Collections.Generic;
using UnityEngine;

public class Foot_Select : MonoBehaviour
{
    private List<GameObject> models;
    private int selectionIndex;

    public void Start()
    {
        selectionIndex = SaveManager.Instance.state.activeShoe;
        models = new List<GameObject>();

        foreach (Transform t in transform)
        {
            models.Add(t.gameObject);
            t.gameObject.SetActive(false);
        }

        models[selectionIndex].SetActive(true);
    }
}

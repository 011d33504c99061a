/*
 * Shows all objects under this one at night and hides them in the day, following
 * MainMenuController.isday every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarController : MonoBehaviour
{
    MainMenuController mcore;
    List<GameObject> objects = new List<GameObject>();
    bool isDay = true;
    // Use this for initialization
    void Start()
    {
        // Without a MainMenuController, mcore stays null and Update keeps the children hidden.
        if (GameObject.FindGameObjectWithTag("HUDController").GetComponent<MainMenuController>() != null)
        {
            mcore = GameObject.FindGameObjectWithTag("HUDController").GetComponent<MainMenuController>();
        }
        // The list includes this object's own transform, which Update skips so this object keeps
        // running.
        Transform[] tList = GetComponentsInChildren<Transform>();

        for (int i = 0; i < tList.Length; i++)
        {
            objects.Add(tList[i].gameObject);
        }

    }

    void Update()
    {
        if (mcore != null && !mcore.isday)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                if (!objects[i].Equals(gameObject))
                {
                    objects[i].SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < objects.Count; i++)
            {
                if (!objects[i].Equals(gameObject))
                {
                    objects[i].SetActive(false);
                }
            }
        }
    }

}

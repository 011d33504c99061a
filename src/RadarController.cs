/*
 * Keeps this object at the fixed z angle rotZ on screen by subtracting the balloon's local Euler
 * angles each frame, and looks up the balloon by tag until one is found.
 */
using UnityEngine;

public class RadarController : MonoBehaviour {
    public float rotZ;
    private GameObject balloon;
	void Update () {
        if (balloon == null)
        {
            balloon = GameObject.FindGameObjectWithTag("balloon");
        }
        else
        {
            transform.localEulerAngles = new Vector3(0, 0, rotZ) - balloon.transform.localEulerAngles;
        }
	}
}

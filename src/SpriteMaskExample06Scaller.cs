/*
 * Squashes and stretches the target: x scale is 1-v and y scale is 1+v, with v between -0.2 and
 * 0.2.
 */
using UnityEngine;

public class SpriteMaskExample06Scaller : MonoBehaviour
{
    public Transform    target;



    // Update is called once per frame
    void Update()
    {
        float   v = 0.2f * Mathf.Sin(Time.time);

        target.localScale = new Vector3(1 - v, 1 + v, 0);
    }
}

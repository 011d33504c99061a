/*
 * Spins the clockwise transforms one way and the counterclockwise ones the other way around z.
 */
using UnityEngine;

public class SpriteMaskExample06Rotator : MonoBehaviour
{
    public Transform[]  clockwise;
    public Transform[]  counterclockwise;



    // Update is called once per frame
    void Update()
    {
        // Ten degrees per second, so about 0.17 degrees per frame at 60 fps.
        float   angle   =   Time.deltaTime * 10.0f;

        for(int n = 0; n < clockwise.Length; ++n)
        {
            clockwise[n].Rotate(0.0f, 0.0f, angle);
        }

        for(int n = 0; n < counterclockwise.Length; ++n)
        {
            counterclockwise[n].Rotate(0.0f, 0.0f, -angle);
        }
    }
}

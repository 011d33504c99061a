/*
 * Swings the target back and forth around its starting position by (max - min) times sin(time);
 * with min (0,0) and max (2,1), x runs from -2 to 2 and y from -1 to 1.
 */
using UnityEngine;

public class SpriteMaskExample06Translator : MonoBehaviour
{
    public Transform    target;
    public Vector2      min;
    public Vector2      max;

    Vector2             basePosition;
    Vector2             deltaPosition;



    // Use this for initialization
    void Start()
    {
        basePosition    =   target.localPosition;
        deltaPosition   =   max - min;
    }



    // Update is called once per frame
    void Update()
    {
        float   v       =   Mathf.Sin(Time.time);
        Vector2 delta   =   deltaPosition;

        delta.Scale(new Vector2(v, v));

        target.localPosition    =   basePosition + delta;
    }
}

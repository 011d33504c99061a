/*
 * Fades the sprite's alpha from 1 to 0 over three seconds, then destroys its object.
 */
using UnityEngine;

public class SpriteMaskExample07DestroyBlood : MonoBehaviour
{
    float   startTime;
    public SpriteRenderer   sr;



    void Start()
    {
        startTime   =   Time.time;
    }



    // Update is called once per frame
    void Update()
    {
        // Elapsed time is scaled to 0–1 over three seconds, so at 1.5 s the alpha is 0.5.
        float   time    =   (Time.time - startTime) / 3.0f;

        if(time > 1.0f)
        {
            enabled = false;
            Destroy(gameObject);
            return;
        }

        sr.color    =   new Color(1, 1, 1, 1.0f - time);
    }
}

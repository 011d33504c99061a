/*
 * Moves a damaging tornado from its starting local position by moveTo over moveTime seconds,
 * flipping its sprite every 0.1 seconds to animate it. TimeStop pauses the movement and scale
 * tweens and hides the effect objects, then re-enables and replays them on resume.
 */
using UnityEngine;
using System.Collections;

public class TonadoObject : ObjectController {

    public GameObject[] effects;
    public Vector3 moveTo = Vector3.zero;
    public float moveTime = 5.0f;

    TweenPosition tp;
    SpriteRenderer sprite;

    float timer;

    public override void Init()
    {
        objectName = "Tonado";
        isDamage = true;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();


        sprite = GetComponent<SpriteRenderer>();

        tp = gameObject.GetComponent<TweenPosition>();
        // The path is relative to where the object sits at Init, e.g. at (2,0,0) with moveTo
        // (0,3,0) it travels to (2,3,0).
        tp.from = gameObject.transform.localPosition;
        tp.to = gameObject.transform.localPosition + moveTo;
        tp.duration = moveTime;
        tp.PlayForward();
        
        StartCoroutine("TonadoAnimation");
    }

    IEnumerator TonadoAnimation()
    {
        bool b = true;

        while (b)
        {
            // The loop keeps running during a pause but skips the flip, so flipping resumes within
            // 0.1 seconds of unpausing.
            if (!isTimeStop)
            {
                sprite.flipX = !sprite.flipX;
            }
            yield return new WaitForSeconds(0.1f);
            

        }

    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            GetComponent<TweenPosition>().enabled = false;
            GetComponent<TweenScale>().enabled = false;
            for (int i = 0; i < effects.Length; i++)
            {
                effects[i].SetActive(false);
            }

        }
        else
        {
            GetComponent<TweenPosition>().enabled = true;
            GetComponent<TweenPosition>().PlayForward();
            GetComponent<TweenScale>().enabled = true;
            GetComponent<TweenScale>().PlayForward();
            for (int i = 0; i < effects.Length; i++)
            {
                effects[i].SetActive(true);
            }
        }
    }



	
}

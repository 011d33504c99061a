/*
 * Makes a transformer charge up and strike with lightning objects when the balloon touches it.
 * OnTriggerStay2D starts DamageEvent, and isDamage blocks a second start until the sequence ends.
 * DamageEvent fades in the first light, then the second set of lights, activates the lightning for
 * attackTimer seconds while the lights fade, deactivates it and waits turmTimer seconds before
 * clearing isDamage. Time advances in each phase only while not time-stopped, and TimeStop also
 * freezes the body tween and each lightning object's alpha and scale tweens.
 */
using UnityEngine;
using System.Collections;

public class TransformerObject : ObjectController {

    [SerializeField]
    private TweenPosition tweenbody;

    [SerializeField]
    private SpriteRenderer spriteLight1;

    [SerializeField]
    private SpriteRenderer[] spriteLight2;

    [SerializeField]
    private GameObject[] lightningObject;

    /// <summary>
    /// Length of the strike phase in seconds; the lights' alpha falls 0.25 per second, so it
    /// reaches 0 exactly when this is 4.
    /// </summary>
    [SerializeField]
    private float attackTimer = 4;

    /// <summary>
    /// Cooldown after the strike, in seconds of unpaused time, before another touch can start the
    /// sequence.
    /// </summary>
    [SerializeField]
    private float turmTimer = 6;

    public override void Init()
    {
        objectName = "Transformer1";
        isDamage = false;
        isTimeStop = false;

		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        
        spriteLight1.color = new Color(1, 1, 1, 0);

        for (int i = 0; i < spriteLight2.Length; i++)
        {
            spriteLight2[i].color = new Color(1, 1, 1, 0);
        }

        for (int i = 0; i < lightningObject.Length; i++)
        {
            lightningObject[i].GetComponent<DamageObject>().Init();
            // Lightning starts inactive so it can only hit during the strike phase.
            lightningObject[i].SetActive(false);
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag.Equals("balloon"))
        {
            if (!isDamage)
            {

                isDamage = true;
                StartCoroutine("DamageEvent");

            }
        }
    }

    IEnumerator DamageEvent()
    {
        bool b = true;
        float t = 0;
        float tweenValue = 0;

        // from and to move apart in x at 0.02 per second during the two fade-in phases and back
        // together at 0.01 per second during the strike, widening and then narrowing the body
        // tween's range.
        Vector3 from = Vector3.zero;
        Vector3 to = Vector3.zero;

        tweenbody.enabled = true;
        tweenbody.from = from;
        tweenbody.to = to;

        while (b)
        {
            if (!isTimeStop)
            {
                t += Time.deltaTime;
                from.x += Time.deltaTime * 0.02f;
                to.x -= Time.deltaTime * 0.02f;
            }

            yield return new WaitForEndOfFrame();
            // Alpha tracks t, so the light is fully opaque after about 1 second, and it is set to
            // exactly 1 when the phase ends.
            spriteLight1.color = new Color(1, 1, 1, t);
            tweenbody.from = from;
            tweenbody.to = to;

            if (t > 1)
            {
                spriteLight1.color = new Color(1, 1, 1, 1);
                b = false;
                t = 0;
            }
        }

        b = true;

        while (b)
        {
            if (!isTimeStop)
            {
                t += Time.deltaTime;
                from.x += Time.deltaTime * 0.02f;
                to.x -= Time.deltaTime * 0.02f;
            }

            for (int i = 0; i < spriteLight2.Length; i++)
            {
                spriteLight2[i].color = new Color(1, 1, 1, t);
            }

            tweenbody.from = from;
            tweenbody.to = to;

            yield return new WaitForEndOfFrame();

            if (t > 1)
            {
                for (int i = 0; i < spriteLight2.Length; i++)
                {
                    spriteLight2[i].color = new Color(1, 1, 1, 1);
                }
                b = false;
                t = 0;
            }
        }


        for (int i = 0; i < lightningObject.Length; i++)
        {
            lightningObject[i].SetActive(true);
        }


        b = true;

        while (b)
        {
            if (!isTimeStop)
            {
                t += Time.deltaTime;

                // With attackTimer 4 the narrowing undoes the widening: about 0.04 on each side
                // built up over 2 seconds, 0.04 taken off over 4.
                from.x -= Time.deltaTime * 0.01f;
                to.x += Time.deltaTime * 0.01f;
            }

            spriteLight1.color = new Color(1, 1, 1, 1 - 0.25f * t);

            for (int i = 0; i < spriteLight2.Length; i++)
            {
                spriteLight2[i].color = new Color(1, 1, 1, 1 - 0.25f * t);
            }

            tweenbody.from = from;
            tweenbody.to = to;

            yield return new WaitForEndOfFrame();

            if (t > attackTimer)
            {
                b = false;
                t = 0;
            }
        }

        // Resetting the range to zero makes the body tween hold at zero between attacks.
        tweenbody.from = Vector3.zero;
        tweenbody.to = Vector3.zero;

        for (int i = 0; i < lightningObject.Length; i++)
        {
            lightningObject[i].SetActive(false);
        }

        b = true;

        while (b)
        {
            if (!isTimeStop)
            {
                t += Time.deltaTime;
            }

            yield return new WaitForEndOfFrame();

            // t is left as it is here, since the coroutine finishes right after this loop.
            if (t > turmTimer)
            {
                b = false;
            }
        }

        isDamage = false;
    }


    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if (b)
        {
            tweenbody.enabled = false;
            
            for (int i = 0; i < lightningObject.Length; i++)
            {
                lightningObject[i].GetComponent<TweenAlpha>().enabled = false;
                lightningObject[i].GetComponent<TweenScale>().enabled = false;
            }
        }
        else
        {
            tweenbody.enabled = true;
            
            for (int i = 0; i < lightningObject.Length; i++)
            {
                lightningObject[i].GetComponent<TweenAlpha>().enabled = true;
                lightningObject[i].GetComponent<TweenScale>().enabled = true;
            }
        }

    }
}

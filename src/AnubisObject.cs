/*
 * Fires spirit projectiles at a balloon for as long as it stays inside the statue's trigger.
 * Entering sets isDamage, which serves here as the active flag, and starts the eye glow and the
 * ShotSpirit loop. Leaving clears the flag, stops coroutines and fades the eye back, waiting for
 * time-stop to end first if needed. TimeStop stops all coroutines on pause and restarts ShotSpirit
 * with a 4 s first delay on resume.
 */
using UnityEngine;
using System.Collections;

public class AnubisObject : ObjectController
{
    public ParticleSystem ptc;
    public Transform spawner;
    public GameObject spirit;
    public TweenAlpha eyeTween;

    public GameObject changeObj;

    private float wtime = 1.0f;

    public override void Init()
    {
        objectName = "Anubis";
        isDamage = false;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        if (changeObj != null)
        {
            changeObj.SetActive(false);
        }
	}

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag.Equals("balloon") && !isTimeStop && !isDamage)
        {
            if (changeObj != null)
            {
                changeObj.SetActive(true);
            }
            isDamage = true;
            wtime = 1.0f;
            eyeTween.PlayForward();
            StartCoroutine("ShotSpirit");
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag.Equals("balloon"))
        {
            if (changeObj != null)
            {
                changeObj.SetActive(false);
            }

            isDamage = false;
            this.StopAllCoroutines();
            if (isTimeStop)
            {
                StartCoroutine("WaitExitEvent");
            }
            else
            {
                eyeTween.PlayReverse();
            }
        }
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            ptc.playbackSpeed = 0.0f;
            eyeTween.enabled = false;
            StopAllCoroutines();
        }
        else
        {
            ptc.playbackSpeed = 1.0f;
            eyeTween.enabled = true;
            wtime = 4.0f;
            StartCoroutine("ShotSpirit");
        }
    }

    IEnumerator ShotSpirit()
    {
        yield return new WaitForSeconds(wtime);

        // Loops every 5 s while isDamage holds. If the balloon left during the first wait, the
        // coroutine ends without shooting.
        while(isDamage)
        {
            ptc.time = 0;
            ptc.Play();
            GameObject go = Instantiate(spirit) as GameObject;
            go.SetActive(true);
            // The spirit is parented to the statue and takes the spawner's local position, which
            // lines up with the spawner when the spawner is a direct child of this object.
            go.transform.parent = this.transform;
            go.transform.localPosition = spawner.localPosition;
            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localScale = Vector3.one;

            SpiritObject spObj = go.GetComponent<SpiritObject>();
            spObj.Init();
            // The target is the balloon's position at the moment of spawning, passed as a Vector3
            // value.
            spObj.SetTarget(gamecore.balloon.transform.position);

            yield return new WaitForSeconds(5.0f);
        }
    }

    IEnumerator WaitExitEvent()
    {
        while (isTimeStop)
        {
            yield return new WaitForEndOfFrame();
        }

        eyeTween.PlayReverse();
    }

}

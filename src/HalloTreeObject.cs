/*
 * A tree face that opens its eyes and mouth the first time the balloon touches it. Init squashes
 * both eyes to zero width and the mouth to zero height and disables the mouth's TweenScale. The
 * coroutine then grows them over about a quarter second of unpaused time and starts the mouth
 * tween. isAnimation is reset only by Init, so the animation plays once per Init.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HalloTreeObject : ObjectController
{
    HalloGameController hcore;

    public Transform[] eye;
    public Transform mouse;
    bool isAnimation;

    bool isinit = false;

    public override void Init()
    {
        objectName = "HalloTree";
        isDamage = true;
        isTimeStop = false;
        hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();

        // eye must hold at least two entries, and mouse must carry a TweenScale.
        eye[0].localScale = new Vector3(0f, 1f, 1f);
        eye[1].localScale = new Vector3(0f, 1f, 1f);
        mouse.localScale = new Vector3(1f, 0f, 1f);
        mouse.GetComponent<TweenScale>().enabled = false;
           
        isAnimation = false;
        isinit = true;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Contacts are ignored until Init has found the controller.
        if (hcore == null)
            return;
        if (col.gameObject.tag.Equals("balloon") && !isTimeStop && !isAnimation)
        {
            isAnimation = true;
            StartCoroutine("StartAnimation");
        }
    }

    IEnumerator StartAnimation()
    {
        bool b = true;
        float t = 0f;
        while(b)
        {
            if(!isTimeStop)
                t += Time.deltaTime * 4f;
            if(t > 1f)
            {
                b = false;
                eye[0].localScale = Vector3.one;
                eye[1].localScale = Vector3.one;
                mouse.localScale = Vector3.one;
            }
            else
            {
                eye[0].localScale = new Vector3(t,1f, 1f);
                eye[1].localScale = new Vector3(t, 1f, 1f);
                mouse.localScale = new Vector3(1f, t, 1f);

            }
            
            yield return new WaitForEndOfFrame();
        }
        mouse.GetComponent<TweenScale>().PlayForward();
    }
    public override void TimeStop(bool b)
    {
        isTimeStop = b;
    }
}

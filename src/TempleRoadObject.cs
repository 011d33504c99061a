/*
 * Drives a row of fire objects that flare up and die down in pairs on an endless cycle. Init hides
 * every fire, initializes any FireObject component on it, and starts the FireEvent coroutine,
 * which switches pairs on and off with scale and alpha tweens. TimeStop passes the pause state to
 * each FireObject and stops FireEvent, or restarts it, so a resumed cycle begins again from its
 * first pair.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TempleRoadObject : ObjectController {

    /// <summary>
    /// Read two at a time by FireEvent: entries i and i+1 form one pair, and every entry needs
    /// TweenScale and TweenAlpha components.
    /// </summary>
    public List<GameObject> fires;
    

    public override void Init()
    {
        objectName = "TempleRoad";
        isDamage = false;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        // Fires start hidden so the first pass of FireEvent is what reveals them.
        for (int i = 0; i < fires.Count; i++)
        {
            fires[i].SetActive(false);
            if(fires[i].GetComponent<FireObject>() != null)
            {
                fires[i].GetComponent<FireObject>().Init();
                
            }
        }
        StartCoroutine("FireEvent");
        
    }
    
    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            for (int i = 0; i < fires.Count; i++)
            {
                if (fires[i].GetComponent<FireObject>() != null)
                {
                    fires[i].GetComponent<FireObject>().TimeStop(true);
                }
                StopCoroutine("FireEvent");

            }
        }
        else
        {
            for (int i = 0; i < fires.Count; i++)
            {
                if (fires[i].GetComponent<FireObject>() != null)
                {
                    fires[i].GetComponent<FireObject>().TimeStop(false);
                }

            }
            // Starting FireEvent by name runs a fresh cycle from the first pair rather than
            // continuing the stopped one.
            StartCoroutine("FireEvent");
        }
    }

    

    IEnumerator FireEvent()
    {

        while (true)
        {
            

            for (int i = 0; i < fires.Count; i += 2)
            {



                ///////////// ON /////////////////
                fires[i].SetActive(true);
                // Resetting before PlayForward replays the grow and fade-in from the beginning on
                // every cycle.
                fires[i].GetComponent<TweenScale>().ResetToBeginning();
                fires[i].GetComponent<TweenScale>().PlayForward();
                fires[i].GetComponent<TweenAlpha>().ResetToBeginning();
                fires[i].GetComponent<TweenAlpha>().PlayForward();

                fires[i + 1].SetActive(true);
                fires[i + 1].GetComponent<TweenScale>().ResetToBeginning();
                fires[i + 1].GetComponent<TweenScale>().PlayForward();
                fires[i + 1].GetComponent<TweenAlpha>().ResetToBeginning();
                fires[i + 1].GetComponent<TweenAlpha>().PlayForward();

                // Pairs light 0.3 seconds apart; with six fires the pairs come on at 0, 0.3 and
                // 0.6 seconds.
                yield return new WaitForSeconds(0.3f);
            }

            yield return new WaitForSeconds(3);

            for (int i = 0; i < fires.Count; i += 2)
            {
                // Reversing the tweens shrinks and fades the pair, and the pair is hidden after
                // the 0.3 second wait that follows.
                fires[i].GetComponent<TweenScale>().PlayReverse();
                fires[i].GetComponent<TweenAlpha>().PlayReverse();

                fires[i + 1].GetComponent<TweenScale>().PlayReverse();
                fires[i + 1].GetComponent<TweenAlpha>().PlayReverse();

                yield return new WaitForSeconds(0.3f);
                fires[i].SetActive(false);
                fires[i + 1].SetActive(false);
            }

            // All fires stay off for 3 seconds before the next cycle starts.
            yield return new WaitForSeconds(3);
            
        }



        

    }


}

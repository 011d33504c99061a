/*
 * Fires a volley from its missile pool at the balloon when one enters the trigger, then rearms.
 * ShotMissile launches one missile every 0.1 s of unpaused time. Each is aimed at the balloon's
 * position, shifted randomly by up to one unit in x and y. After the volley it waits five seconds,
 * returns every missile via InitPosition and clears isDamage.
 */
using UnityEngine;
using System.Collections;

public class MissileBoxObject : ObjectController
{
    [SerializeField] private GameObject[] missiles;

    [SerializeField] private float missileSpeed = 10;

    public override void Init()
    {
        objectName = "MissileBox";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // isDamage blocks a second volley until the first has been reset, and entries during a
        // time stop are ignored.
        if(col.tag.Equals("balloon") && !isTimeStop && !isDamage)
        {
            isDamage = true;
            StartCoroutine("ShotMissile");
        }
    }

    IEnumerator ShotMissile()
    {
        bool bBreak = true;

        float timer = 0;
        int idx = 0;

        while (bBreak)
        {
            if (!isTimeStop)
                timer += Time.deltaTime;

            if (timer > 0.10f)
            {
                timer = 0;
                missiles[idx].GetComponent<MissileObject>()
                    .StartAttack(new Vector3(gamecore.balloon.transform.position.x + Random.Range(-1.0f, 1.0f), gamecore.balloon.transform.position.y + Random.Range(-1.0f, 1.0f), 0), missileSpeed);

                idx++;

                // With four missiles the last one leaves after about 0.4 s of unpaused time.
                if (idx >= missiles.Length)
                    bBreak = false;
            }

            yield return new WaitForEndOfFrame();
        }


        bBreak = true;
        timer = 0;

        while (bBreak)
        {
            if (!isTimeStop)
                timer += Time.deltaTime;

            if(timer > 5)
            {
                bBreak = false;
                isDamage = false;

                for(var a = 0; a < missiles.Length; a++)
                {
                    missiles[a].GetComponent<MissileObject>().InitPosition();
                }
            }

            yield return new WaitForEndOfFrame();
        }
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
    }
}

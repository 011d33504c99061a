/*
 * A tissue strip that keeps unrolling and rolling back. After waitTime seconds its body's Y scale
 * grows by speed per second up to lenth; after another waitTime it shrinks back to 1. While it
 * moves, the roll sprite flips vertically about every 0.1 s. All of this runs in FixedUpdate and
 * stops during time stop, and each step the end piece is placed 0.1 above the spawner.
 */
using UnityEngine;

public class HalloTissueObject : ObjectController
{
    HalloGameController hcore;

    [SerializeField] SpriteRenderer roll;
    [SerializeField] GameObject tissue_body;
    [SerializeField] GameObject tissue_end;
    [SerializeField] Transform spawner;


    public float waitTime = 3f;
    public float lenth = 5f;
    public float speed = 2f;

    float timer;
    bool isDownRoll = true;
    float rolltimer = 0f;
    bool isInit;
    
    public override void Init()
    {
        objectName = "Tissue";
        isDamage = true;
        isTimeStop = false;
        hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();
        isInit = true;

        isDownRoll = true;
        // Init resets the strip to its rolled-up length of 1 and starts in the unrolling
        // direction.
        tissue_body.transform.localScale = Vector3.one;
        tissue_end.transform.position = spawner.position + Vector3.up * 0.1f;
    }

    private void FixedUpdate()
    {
        // Nothing runs before Init. Returning early during time stop freezes the timer, the scale
        // and the flip timing.
        if (!isInit || isTimeStop)
            return;

        tissue_end.transform.position = spawner.position + Vector3.up * 0.1f;

        timer += Time.fixedDeltaTime;
        // Example with waitTime 3, speed 2 and lenth 5: the strip waits 3 s, grows from 1 to 5 in
        // about 2 s, waits 3 s, then shrinks back in about 2 s.
        if (isDownRoll && timer > waitTime)
        {
            Vector3 v = tissue_body.transform.localScale;
            if (v.y < lenth)
            {
                rolltimer += Time.deltaTime;
                if(rolltimer > 0.1f)
                {
                    // Subtracting 0.1 instead of zeroing keeps the leftover time, so the flips
                    // stay about 0.1 s apart.
                    rolltimer -= 0.1f;
                    roll.flipY = !roll.flipY;
                }
                tissue_body.transform.localScale += new Vector3(0f, speed * Time.deltaTime, 0f);
                
            }
            else
            {
                // timer resets at each change of direction, so the next phase waits the full
                // waitTime again.
                isDownRoll = !isDownRoll;
                timer = 0f;
            }
        }
        else if(!isDownRoll && timer > waitTime)
        {
            if(tissue_body.transform.localScale.y > 1f)
            {
                rolltimer += Time.deltaTime;
                if (rolltimer > 0.1f)
                {
                    rolltimer -= 0.1f;
                    roll.flipY = !roll.flipY;
                }
                tissue_body.transform.localScale -= new Vector3(0f, speed * Time.deltaTime, 0f);
            }
            else
            {
                isDownRoll = !isDownRoll;
                timer = 0f;
            }
        }

    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
    }
}

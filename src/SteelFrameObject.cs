/*
 * Switches the frame's hazard on and off by its distance from the main camera, freezing its tweens
 * and particles when far and restoring them when close; TimeStop freezes the same parts.
 */
using UnityEngine;

public class SteelFrameObject : ObjectController
{
    [SerializeField]
    TweenScale[] ts;
    [SerializeField]
    ParticleSystem ptc;

    public override void Init()
    {
        objectName = "SteelFrame";
        isDamage = true;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        objectTrans = transform;
        camTrans = Camera.main.transform;
    }

    void Update()
    {
        if (!isTimeStop)
        {
            Vector3 v = camTrans.position;
            
            // A squared camera distance over 255 means farther than about 16 units; e.g. 10 units
            // on x and 13 on y gives 100 + 169 = 269, which counts as far.
            if( ((v.x - objectTrans.position.x) * (camTrans.position.x - objectTrans.position.x)
                + (camTrans.position.y - objectTrans.position.y) * (camTrans.position.y - objectTrans.position.y) ) > 255)
            {
                // isDamage doubles as the active flag, so the shutdown runs once per trip out of
                // range.
                if(isDamage)
                {
                    isDamage = false;

                    ptc.playbackSpeed = 0;

                    for (int i = 0; i < ts.Length; i++)
                    {
                        ts[i].enabled = false;
                    }
                }

                return;
            }
        }
        

        // Reached when close or when time is stopped; the isTimeStop test keeps a pause from
        // waking the frame.
        if (!isDamage && !isTimeStop)
        {
            isDamage = true;

            ptc.playbackSpeed = 1;

            for (int i = 0; i < ts.Length; i++)
            {
                ts[i].enabled = true;
            }
        }
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if (b)
        {
            for (int i = 0; i < ts.Length; i++)
            {
                ts[i].enabled = false;
            }

            ptc.playbackSpeed = 0;
        }
        else
        {
            for (int i = 0; i < ts.Length; i++)
            {
                ts[i].enabled = true;
            }

            ptc.playbackSpeed = 1;
        }
    }
}

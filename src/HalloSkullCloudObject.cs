/*
 * A smoke hazard that kills the balloon on contact and can be frozen. TimeStop disables or
 * re-enables its serialized position tween together with all of its alpha and scale tweens.
 * DestroyObject removes the whole GameObject when called.
 */
using UnityEngine;

public class HalloSkullCloudObject : ObjectController
{
    HalloGameController hcore;
    [SerializeField] TweenPosition tp;
    [SerializeField] TweenAlpha[] tas;
    [SerializeField] TweenScale[] tss;

    public override void Init()
    {
        objectName = "SkullSmoke";
        isDamage = false;
        isTimeStop = false;

        hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag.Equals("balloon"))
        {
            // Any balloon contact triggers DeathEvent, whatever the balloon's state and even
            // during time stop.
            hcore.DeathEvent(Vector3.zero);
        }
    }

    public void DestroyObject()
    {
        Destroy(gameObject);
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if (b)
        {
            // tp and every entry of tas and tss must be assigned, because each one is dereferenced
            // without a null check.
            tp.enabled = false;

            for (int i = 0; i < tas.Length; i++)
            {
                tas[i].enabled = false;
            }

            for (int i = 0; i < tss.Length; i++)
            {
                tss[i].enabled = false;
            }
        }
        else
        {
            tp.enabled = true;

            for (int i = 0; i < tas.Length; i++)
            {
                tas[i].enabled = true;
            }

            for (int i = 0; i < tss.Length; i++)
            {
                tss[i].enabled = true;
            }
        }
    }
}

/*
 * A smoke hazard that fires the death event on any contact with a balloon-tagged collider, and
 * pauses its position, alpha and scale tweens during a time stop.
 */
using UnityEngine;

public class SkullSmokeObject : ObjectController {

    [SerializeField]
    private TweenPosition tp;
    [SerializeField]
    private TweenAlpha[] tas;
    [SerializeField]
    private TweenScale[] tss;

    #region ObjectController 함수
    public override void Init()
    {
        objectName = "SkullSmoke";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Neither balloon state nor time stop is checked, so contact during a time stop also
        // kills.
        if(col.tag.Equals("balloon"))
            gamecore.DeathEvent(Vector3.zero);
    }

    public void DestroyObject()
    {
        Destroy(gameObject);
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        // Disabling a tween component halts it and enabling it resumes it. tas and tss may be
        // empty.
        if (b)
        {
            tp.enabled = false;
            for (int i = 0; i < tas.Length; ++i)
            {
                tas[i].enabled = false;
            }
            for (int i = 0; i < tss.Length; ++i)
            {
                tss[i].enabled = false;
            }
        }
        else
        {
            tp.enabled = true;
            for (int i = 0; i < tas.Length; ++i)
            {
                tas[i].enabled = true;
            }
            for (int i = 0; i < tss.Length; ++i)
            {
                tss[i].enabled = true;
            }
        }
    }
    #endregion
}

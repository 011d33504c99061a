/*
 * Freezes and resumes the altar's effects with the shared time-stop. While stopped, both particle
 * systems play at speed zero, the child scale tween is disabled and the collider is switched off;
 * resuming restores all three.
 */
using UnityEngine;

public class AltarObject : ObjectController
{
    [SerializeField]
    private ParticleSystem ptc1, ptc2;
    [SerializeField]
    private BoxCollider2D collider;


    /// <summary>
    /// Marks the altar as non-damaging and caches the GameController found by its tag, which later
    /// calls depend on.
    /// </summary>
    public override void Init()
    {
        objectName = "Altar";
        isDamage = false;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

	}
	
    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            ptc1.playbackSpeed = 0.0f;
            ptc2.playbackSpeed = 0.0f;
            GetComponentInChildren<TweenScale>().enabled = false;
            collider.enabled = false;
        }
        else
        {
            ptc1.playbackSpeed = 1.0f;
            ptc2.playbackSpeed = 1.0f;
            GetComponentInChildren<TweenScale>().enabled = true;
            collider.enabled = true;
        }
    }

}

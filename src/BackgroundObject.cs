/*
 * Drives decorative background motion made of tweens, an Animation and a particle system, and ties
 * it to the day/night setting and to time-stop. Init starts the animation and can stretch tween
 * durations so copies drift out of sync. It also hides the tweened objects that do not belong to
 * the current time of day. TimeStop disables or re-enables every tween and the animation, and sets
 * particle playback speed to 0 or 1.
 */
using UnityEngine;

public class BackgroundObject : ObjectController
{
    [SerializeField]
    private TweenAlpha[] tweenAlphas;
    [SerializeField]
    private TweenScale[] tweenScales;
    [SerializeField]
    private TweenPosition[] tweenPositions;
    [SerializeField]
    private TweenRotation[] tweenRotations;

    /// <summary>
    /// Declared new to hide the inherited Component.animation member. It may be left empty, which
    /// every use checks.
    /// </summary>
    [SerializeField]
    private new Animation animation;
    [SerializeField]
    private ParticleSystem ptc;

    [SerializeField]
    private bool isRandomStart = false;
    [SerializeField]
    private bool isDayOnly = false;
    [SerializeField]
    private bool isNightOnly = false;

    public override void Init()
    {
        objectName = "backgroundObject";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        if (animation != null)
        {
            animation.Play();
        }

        if (isRandomStart)
        {
            for (int i = 0; i < tweenAlphas.Length; i++)
            {
                // Random.Range with floats returns a value between its bounds, so a 2 s tween ends
                // up between 2 and 2.2 s long and is never shortened.
                tweenAlphas[i].duration = Random.Range(tweenAlphas[i].duration, tweenAlphas[i].duration * 1.1f);
            }
            for (int i = 0; i < tweenScales.Length; i++)
            {
                tweenScales[i].duration = Random.Range(tweenScales[i].duration, tweenScales[i].duration * 1.1f);
            }
            for (int i = 0; i < tweenPositions.Length; i++)
            {
                tweenPositions[i].duration = Random.Range(tweenPositions[i].duration, tweenPositions[i].duration * 1.1f);
            }
            for (int i = 0; i < tweenRotations.Length; i++)
            {
                tweenRotations[i].duration = Random.Range(tweenRotations[i].duration, tweenRotations[i].duration * 1.1f);
            }
        }

        // && binds tighter than ||, so this reads as a day-only object at night, or a night-only
        // object by day. Setting both flags hides the objects in either case.
        if (isDayOnly && !gamecore.hud.isDay || isNightOnly && gamecore.hud.isDay)
        {
            for (int i = 0; i < tweenAlphas.Length; i++)
            {
                // Deactivates the GameObjects that carry the tweens, not just the tween
                // components. The animation and ptc fields are not touched here.
                tweenAlphas[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < tweenScales.Length; i++)
            {
                tweenScales[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < tweenPositions.Length; i++)
            {
                tweenPositions[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < tweenRotations.Length; i++)
            {
                tweenRotations[i].gameObject.SetActive(false);
            }
        }
    }
    

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            for (int i = 0; i < tweenAlphas.Length; i++)
            {
                tweenAlphas[i].enabled = false;
            }
            for (int i = 0; i < tweenScales.Length; i++)
            {
                tweenScales[i].enabled = false;
            }
            for (int i = 0; i < tweenPositions.Length; i++)
            {
                tweenPositions[i].enabled = false;
            }
            for (int i = 0; i < tweenRotations.Length; i++)
            {
                tweenRotations[i].enabled = false;
            }
            if (animation != null)
            {
                animation.enabled = false;
            }
            // Particles are held through playback speed rather than stopped, and restoring speed 1
            // resumes them.
            if (ptc != null)
            {
                ptc.playbackSpeed = 0.0f;
            }
        }
        else
        {
            for (int i = 0; i < tweenAlphas.Length; i++)
            {
                tweenAlphas[i].enabled = true;
            }
            for (int i = 0; i < tweenScales.Length; i++)
            {
                tweenScales[i].enabled = true;
            }
            for (int i = 0; i < tweenPositions.Length; i++)
            {
                tweenPositions[i].enabled = true;
            }
            for (int i = 0; i < tweenRotations.Length; i++)
            {
                tweenRotations[i].enabled = true;
            }
            if (animation != null)
            {
                animation.enabled = true;
            }
            if (ptc != null)
            {
                ptc.playbackSpeed = 1.0f;
            }
        }
    }

}

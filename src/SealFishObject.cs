/*
 * Plays a fish's jump clip on request and ties its particle emission to the isJump flag, freezing
 * both during a time stop.
 */
using UnityEngine;

public class SealFishObject : ObjectController {

    public ParticleSystem particle;
    public bool isJump;

    Animation ani;
    public AnimationClip jump;

    void Update()
    {
        // This class never sets isJump, but emission is rewritten from it every frame.
        if(isJump)
        {
            particle.emissionRate = 50;
        }
        else
        {
            particle.emissionRate = 0;
        }
    }

    public override void Init()
    {
        objectName = "seal_fish";
        isDamage = true;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        ani = GetComponent<Animation>();

        // The clip is marked legacy so the Animation component can play it. It also becomes the
        // default clip, which StartAnimation's parameterless Play uses.
        jump.legacy = true;
        ani.AddClip(jump, "jump");
        ani.clip = ani.GetClip("jump");

        particle.emissionRate = 0;
    }


    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            ani["jump"].speed = 0;
            particle.playbackSpeed = 0;

        }
        else
        {
            ani["jump"].speed = 1;
            particle.playbackSpeed = 1;
        }
    }

    public void StartAnimation()
    {
        if (!isTimeStop)
        {
            // A jump already in progress is not restarted; otherwise playback rewinds to time zero
            // first.
            if (!ani.isPlaying)
            {
                ani["jump"].time = 0.0f;
                ani.Play();
            }
        }
    }
}

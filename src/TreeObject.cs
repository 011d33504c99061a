/*
 * Scenery that reacts when the balloon enters its trigger by firing an Animator trigger and
 * playing a particle, both skipped during a time stop. TimeStop freezes or resumes whichever of
 * the Animator, the legacy Animation and the particle are assigned. The object never deals damage.
 */
using System;
using UnityEngine;

public class TreeObject : ObjectController
{
    [SerializeField]
    private Animator treeAni;

    [SerializeField]
    private Animation treeAnimation;

    [SerializeField]
    private ParticleSystem particle;

    [SerializeField]
    private string triggerName;

    private void OnTriggerEnter2D(Collider2D col)
    {
        // The Animator trigger fires only when a trigger name is set; the particle check is
        // separate, so either can be used alone.
        if (col.tag.Equals("balloon") && !isTimeStop && treeAni != null && !triggerName.Equals(string.Empty))
        {
            treeAni.SetTrigger(triggerName);
        }
        if (col.tag.Equals("balloon") && !isTimeStop && particle != null)
        {
            particle.Play();
        }
    }

    public override void Init()
    {
        objectName = "Tree";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            // Animator speed 0 holds the current pose, while the legacy Animation is stopped by
            // disabling its component.
            if (treeAni != null)
            {
                treeAni.speed = 0f;
            }
            if (treeAnimation != null)
            {
                treeAnimation.enabled = false;
            }
            if (particle != null)
            {
                particle.playbackSpeed = 0f;
            }
        }
        else
        {
            if (treeAni != null)
            {
                treeAni.speed = 1f;
            }
            if (treeAnimation != null)
            {
                treeAnimation.enabled = true;
            }
            if (particle != null)
            {
                particle.playbackSpeed = 1f;
            }
        }
    }
}

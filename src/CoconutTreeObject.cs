/*
 * A coconut tree that plays its particle system when a balloon-tagged collider enters its trigger,
 * unless the system is already playing. On time stop it freezes both its animation and its
 * particles.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class CoconutTreeObject : ObjectController {
    public Animation _ani = null;
    public ParticleSystem ptc = null;

    public override void Init() {

        objectName = "Coconut";
        isDamage = false;
        isTimeStop = false;

    }

    void OnTriggerEnter2D(Collider2D col) {
        if (col.tag.Equals("balloon")) {
            if (!ptc.isPlaying) {
                ptc.Play();
            }
        }
    }

    public override void TimeStop(bool b) {
        isTimeStop = b;
        if (b) {
            _ani.enabled = false;
            ptc.playbackSpeed = 0f;
        } else {
            _ani.enabled = true;
            ptc.playbackSpeed = 1f;
        }
    }

}

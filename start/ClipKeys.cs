// The host's part, standing in for one clip of an Animator (no state machine runs in the stand-in engine): the clip
// starts when the animator is told to play its state or one of its triggers is set; `keyTime` seconds in (at the
// animator's speed) it keys on `show` (the object, or only its collider) or the bool `flag` of `target` (an animated
// property); at `length` the key goes back (unless `keep`) and the animator is back in its default state.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class ClipKeys : MonoBehaviour {
    public Animator animator;
    public string[] starts;
    public float keyTime;
    public float length = 1f;
    public GameObject show;
    public bool colliderOnly;
    public bool keep;
    public MonoBehaviour target;
    public string flag;

    // The stand-in Animator keeps the state played and the triggers set; this reads them back.
    static readonly FieldInfo stateField = typeof(Animator).GetField("stateName", BindingFlags.Instance | BindingFlags.NonPublic);
    static readonly FieldInfo boolsField = typeof(Animator).GetField("bools", BindingFlags.Instance | BindingFlags.NonPublic);

    float time = -1f;
    bool keyed, byState;

    void Update() {
        if (time < 0f && !Begin()) return;
        time += Time.deltaTime * animator.speed;
        if (!keyed && time >= keyTime) {
            keyed = true;
            Key(true);
        }
        if (time >= length) {
            if (!keep) Key(false);
            if (byState) animator.Stop();
            time = -1f;
        }
    }

    bool Begin() {
        var bools = (Dictionary<int, bool>)boolsField.GetValue(animator);
        foreach (string s in starts) {
            bool trigger;
            byState = (string)stateField.GetValue(animator) == s;
            if (!byState && !(bools.TryGetValue(Animator.StringToHash(s), out trigger) && trigger)) continue;
            if (!byState) animator.SetBool(s, false);   // a trigger is used up by the transition it starts
            time = 0f;
            keyed = false;
            return true;
        }
        return false;
    }

    void Key(bool on) {
        if (show != null) {
            if (colliderOnly) show.GetComponent<Collider2D>().enabled = on;
            else show.SetActive(on);
        }
        if (target != null && !string.IsNullOrEmpty(flag)) target.GetType().GetField(flag).SetValue(target, on);
    }
}

// The host's part, standing in for an animator clip whose curve drives a number of an object's script (the clip's
// clock, which the script reads; the stand-in engine plays no clips): while the script's flag is set the clock runs
// at the animator's speed up to the clip's length and is written into the script's field; with the flag off it is
// back at 0. The script is the one on this object with both fields, unless set; the animator is this object's, unless
// set.
using System.Reflection;
using UnityEngine;

public class ClipClock : MonoBehaviour {
    public string flag, field;
    public float length = 1f;
    public MonoBehaviour script;
    public Animator animator;

    FieldInfo flagField, clockField;
    float clock;

    void Start() {
        if (script == null)
            foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
                if (mb != this && Placeholders.Field(mb.GetType(), flag) != null && Placeholders.Field(mb.GetType(), field) != null) {
                    script = mb;
                    break;
                }
        if (animator == null) animator = GetComponent<Animator>();
        flagField = Placeholders.Field(script.GetType(), flag);
        clockField = Placeholders.Field(script.GetType(), field);
    }

    void Update() {
        if (!(bool)flagField.GetValue(script)) {
            clock = 0f;
            return;
        }
        clock = Mathf.Min(length, clock + Time.deltaTime * (animator != null ? animator.speed : 1f));
        clockField.SetValue(script, clock);
    }
}

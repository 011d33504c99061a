/*
 * Perched bird that chases the balloon for maxTime seconds after the balloon enters its trigger,
 * dropping pooled droppings, then flies back to its perch. Init registers the idle clips as idle0,
 * idle1 and so on, plus fly, and pools eight OilObject droppings under Effects. StartMute drops
 * one from the mute point about every 0.7 s until landing calls StopAllCoroutines. The timer field
 * serves both idle clip switching and the chase duration.
 */
using UnityEngine;
using System.Collections;

public class PigeonObject : ObjectController {

    public float speed = 4.0f;

    public float maxTime = 5.0f;

    Vector3 startpos;

    float aniTime = 5.0f;

    Vector3 angleVec; 

    bool isFly;

    float timer;

    Animation ani;

    public AnimationClip[] idle;

    public AnimationClip fly;

    public GameObject mute;

    [SerializeField]
    private GameObject poo;

    int listIndex;

    System.Collections.Generic.List<GameObject> objectList = new System.Collections.Generic.List<GameObject>();

    void Update() {

        if (isTimeStop) return;

        if (isFly) {

            // A cleared or dead balloon forces the return leg by pushing the timer past maxTime.
            if (gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR || gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH){
                timer = maxTime + 1;
            }

            // Return leg: move toward startpos at speed, then snap to it within 0.2 units,
            // restoring the perch rotation and idle0.
            if (timer >= maxTime) {

                Vector3 v = startpos - transform.position;

                Vector3 m = v.normalized * speed * Time.deltaTime;

                transform.position = transform.position + m;

                // Moving right uses a 180-degree Y turn; moving left uses no rotation.
                if (m.x > 0) {
                    transform.localEulerAngles = new Vector3(0, 180, 0);
                } else {
                    transform.localEulerAngles = new Vector3(0, 0, 0);
                }

                if (Vector3.Distance(startpos, transform.position) < 0.2f) {

                    transform.position = startpos;

                    transform.eulerAngles = angleVec;

                    isFly = false;

                    ani.clip = ani.GetClip("idle0");

                    ani.Play();

                    StopAllCoroutines();
                }

            } else {

                timer += Time.deltaTime;

                // Each chase step is the unit direction to the balloon times speed, 4 units per
                // second with the default.
                Vector3 v = (gamecore.balloon.transform.position - transform.position).normalized * speed * Time.deltaTime;

                if (v.x > 0) {
                    transform.localEulerAngles = new Vector3(0, 180, 0);
                } else {
                    transform.localEulerAngles = new Vector3(0, 0, 0);
                }

                transform.position = transform.position + v;

                if(gamecore.balloon._state==BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR) timer = maxTime;
            }
        
        }else {

            // With a single idle clip there is nothing to switch between, so no timing is done.
            if (idle.Length > 1) {

                timer += Time.deltaTime;

                if (timer > aniTime) {

                    aniTime = Random.Range(2.0f, 8.0f);

                    timer = 0;

                    // Plays a randomly chosen registered idle clip by name after rolling a new 2–8
                    // s wait.
                    ani.Play(string.Format("idle{0}", Random.Range(0, idle.Length)));
                }
            }
        }
    }

    void OnCollisionEnter2D(Collision2D col) {

        if (col.gameObject.tag.Equals("balloon")) {
            gamecore.DamageEvent(transform.position);
            // A hit ends the chase at once by jumping the timer to maxTime.
            timer = maxTime;
        }
    }

    void OnTriggerEnter2D(Collider2D col) {

        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH) return;

        if (col.tag.Equals("balloon")) {

            if (!isFly && !isTimeStop) {
                isFly = true;

                timer = 0;

                // The perch position is captured at takeoff and becomes the return target.
                startpos = transform.position;

                ani.clip = ani.GetClip("fly");

                ani.Play();

                StopAllCoroutines();

                StartCoroutine("StartMute");
            }

        }
    }

    public override void Init()
    {
        objectName = "Bird";

        isDamage = true;

        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        angleVec = transform.eulerAngles;

        timer = 0;

        aniTime = Random.Range(2.0f, 8.0f);

        ani = GetComponent<Animation>();

        if (ani != null) {

            for (int i = 0; i < idle.Length; i++){
                ani.AddClip(idle[i], string.Format("idle{0}", i));
            }

            ani.AddClip(fly, "fly");

            ani.clip = ani.GetClip("idle0");

            ani.Play();
        }

        for (int i = 0; i < 8; i++) {
            GameObject go = Instantiate(poo) as GameObject;
            go.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;
            go.SetActive(false);
            go.GetComponent<OilObject>().Init();
            objectList.Add(go);
        }
    }

    public override void TimeStop(bool b) {

        isTimeStop = b;

        if (b) {
            ani.enabled = false;
        } else {
            ani.enabled = true;
        }
    }


    IEnumerator StartMute() {

        bool b = true;

        // Local timer, separate from the field, reset after each drop attempt.
        float timer = 0;

        while (b) {

            if (!isTimeStop) {
                timer += Time.deltaTime;
            }

            if (timer > 0.7f) {

                if (objectList[listIndex] != null) {

                    OilObject oil = objectList[listIndex].GetComponent<OilObject>();

                    // A dropping still alive is skipped after an extra frame. The index advances
                    // either way, so the eight slots cycle in order.
                    if (oil.alive) {
                        yield return null;
                    }else{
                        oil.transform.position = mute.transform.position;
                        oil.Play();
                    }
                }

                listIndex++;

                if (listIndex >= objectList.Count) listIndex = 0;

                timer = 0;
            }

            yield return new WaitForEndOfFrame();
        }

    }
}

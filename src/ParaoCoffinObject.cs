/*
 * Coffin trap that plays a timed sequence when the balloon enters it. The coffin is drawn in front
 * at sorting order 51, particles play and the open trigger fires. Update then steps stateIdx
 * through a pause, bandages stretching out, a second open trigger and bandages pulling back,
 * before returning to order 17. Entry is ignored during time stop, while a sequence runs, or while
 * the balloon is dead, cleared or held.
 */
using UnityEngine;

public class ParaoCoffinObject : ObjectController {

    [SerializeField]
    private Animator _ani;

    [SerializeField]
    private ParticleSystem particle;

    [SerializeField]
    private SpriteRenderer coffin;

    public GameObject[] bandage;

    public bool startDamage;

    private int stateIdx;

    float timer;

    public override void Init()
    {

        objectName = "ParaoCoffin";

        isDamage = true;

        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        startDamage = false;

        // Bandages start at zero width until the sequence stretches them.
        coffin.sortingOrder = 17;

        for (int i = 0; i < bandage.Length; i++) {

            bandage[i].transform.localScale = new Vector3(0, 1, 1);
        }
    }

    public override void TimeStop(bool b) {

        isTimeStop = b;

        if (b) {
            // Zero speed freezes animator and particles; Update also returns early, so the
            // sequence pauses in place.
            _ani.speed = 0;
            particle.playbackSpeed = 0;
        }
        else{
            _ani.speed = 1;
            particle.playbackSpeed = 1;
        }
    }

    void Update() {

        if (isTimeStop) return;

        if (startDamage) {

            // State 0 waits until the timer passes 1.5 s.
            if (stateIdx == 0){

                if (timer <= 1.5f){
                    timer += Time.deltaTime;
                
                }else{
                    stateIdx = 1;
                    timer = 0;
                }
            }else if (stateIdx == 1) {

                if (timer <= 1.0f) {
                    // Time runs three times as fast here, so the stretch takes about a third of a
                    // second. Width is sin(pi * t / 2) * 1.5, rising from 0 to 1.5; t = 0.5 gives
                    // about 1.06.
                    timer += Time.deltaTime * 3;

                    for (int i = 0; i < bandage.Length; i++) {
                        bandage[i].transform.localScale = new Vector3(Mathf.Sin(Mathf.PI * timer * 0.5f) * 1.5f, 1, 1);
                    }

                }else{
                    _ani.SetTrigger("isOpen");
                    stateIdx = 2;
                    timer = 0;
                }
            
            }else if (stateIdx == 2) {
                if (timer <= 0.2f) {
                    timer += Time.deltaTime;
                }
                else {
                    stateIdx = 3;
                    // State 3 starts at 1 and counts down, replaying the same curve in reverse.
                    timer = 1;
                }
            }
            else if (stateIdx == 3) {

                if (timer >= 0.0f) {

                    timer -= Time.deltaTime * 3;

                    for (int i = 0; i < bandage.Length; i++) {
                        bandage[i].transform.localScale = new Vector3(Mathf.Sin(Mathf.PI * timer * 0.5f) * 1.5f, 1, 1);
                    }

                } else {

                    // Once the timer goes below 0 the widths are snapped to exactly zero.
                    for (int i = 0; i < bandage.Length; i++) {
                        bandage[i].transform.localScale = new Vector3(0, 1, 1);
                    }

                    // If the balloon is held at that moment, state 4 keeps the coffin in front for
                    // about 3 more seconds.
                    if (gamecore.balloon._state == BalloonController.BalloonState.STATE_HOLD) {

                        stateIdx = 4;

                    } else {

                        startDamage = false;

                        coffin.sortingOrder = 17;

                        timer = 0;
                    }
                }
            }
            else if (stateIdx == 4) {

                timer += Time.deltaTime;

                if (timer > 3.0f){
                
                    startDamage = false;

                    coffin.sortingOrder = 17;
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col) {

        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR || gamecore.balloon._state == BalloonController.BalloonState.STATE_HOLD) return;

        if (col.tag.Equals("balloon") && !isTimeStop) {

            if (!startDamage) {

                startDamage = true;

                stateIdx = 0;

                timer = 0;

                coffin.sortingOrder = 51;

                particle.time = 0;

                particle.Play();

                _ani.SetTrigger("isOpen");
            }
        }
    }
}

/*
 * Implements a hazard that grabs the balloon, holds it at an anchor and kills it after 3 seconds.
 * On trigger contact it asks the balloon to enter a hold, and it only proceeds if the balloon
 * agrees. FixedUpdate pulls the balloon toward the spawner anchor, and Update counts the hold time
 * and then raises a death event. TimeStop pauses both the pull and the count.
 */
using UnityEngine;

public class HalloBandegeObject : ObjectController {

    HalloGameController hcore;
    [SerializeField]
    private Transform spawner;
    [SerializeField]
    private Transform endPos;
    [SerializeField]
    private bool isKinematic;
    
    private float timer;
    private float posTimer ;
    private bool isHold;
    [SerializeField]
    private bool isSpawnerMove = true;
	// Use this for initialization
	public override
	void Init () {
        objectName = "Bandage";
        isDamage = true;
        isTimeStop = false;
        hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();
        isHold = false;
    }
    private void FixedUpdate()
    {
        if (isTimeStop)
            return;

        if (isHold)
        {
            if (posTimer < 1f)
            {
                // The lerp factor rises by 4 per second, so it reaches 1 after 0.25 seconds.
                // Because each step lerps from the current position, the pull closes in faster
                // than linear.
                posTimer += Time.deltaTime*4;
                hcore.balloon.transform.position = Vector3.Lerp(hcore.balloon.transform.position,spawner.position,posTimer);
            }
            else
            {
                posTimer = 1f;
                // After the pull, the balloon either keeps following the spawner or is pinned at
                // endPos.
                if (isSpawnerMove)
                {
                    hcore.balloon.transform.position = Vector3.Lerp(hcore.balloon.transform.position,spawner.position,posTimer);
                }
                else {
                    hcore.balloon.transform.position = endPos.position;
                }
            }
        }
       
    }

    // Update is called once per frame
    void Update () {


        if (isTimeStop)
            return;

        if(isHold)
        {
            timer += Time.deltaTime;
            // After 3 held seconds the balloon dies with an upward push. Clearing isHold makes
            // this fire once per grab.
            if (timer > 3f)
            {
               hcore.DeathEvent(Vector3.up);
                isHold = false;
            }
        }
        
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        // SetHold is only called when not already holding, and its result decides whether the grab
        // happens.
        if (col.gameObject.tag.Equals("balloon")&&isHold == false && hcore.balloon.SetHold(isKinematic))
        {
            isHold = true;
            timer = 0;
            posTimer = 0;
            hcore.hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
            hcore.hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
            if (isSpawnerMove) {
                // Moving the anchor to the balloon makes the hold start where contact happened.
                spawner.position = col.gameObject.transform.position;
            }
            
        }
    }

    public override
    void TimeStop(bool b)
    {
        isTimeStop = b;
    }
}

/*
 * Makes a two-sided water shooter. While a side's TriggerCheck is triggered, that side's head
 * shows and a shared ShotWater coroutine keeps firing water clones. Update turns trigger changes
 * into the rightDamage and leftDamage flags. The coroutine reads those flags each frame and ends
 * once both are false.
 */
using UnityEngine;

public class SpringPenguinObject : ObjectController
{
    [SerializeField]
    TriggerCheck rightTrigger;
    [SerializeField]
    TriggerCheck leftTrigger;

    [SerializeField]
    GameObject rightHead;
    [SerializeField]
    GameObject leftHead;
    
    [SerializeField]
    GameObject rightwater;
    [SerializeField]
    GameObject leftwater;

    [SerializeField] ParticleSystem particle;

    /// <summary>
    /// Edge-tracking flags: true while the matching trigger was last seen active, so Update reacts
    /// only when a trigger changes.
    /// </summary>
    bool rightDamage;
    bool leftDamage;

    public override void Init()
    {
        objectName = "SpringPenguin";
        isDamage = false;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        rightDamage = false;
        leftDamage = false;
    }

    void Update()
    {
        if (isTimeStop)
            return;

        if(rightTrigger.isTrigger && !rightDamage)
        {
            rightDamage = true;
            rightHead.SetActive(true);
            // Restarting the shared coroutine resets its timer to 2, so a newly pressed side fires
            // at once, and any side still held fires along with it.
            StopCoroutine("ShotWater");
            StartCoroutine("ShotWater");
        }
        else if(!rightTrigger.isTrigger && rightDamage)
        {
            rightDamage = false;
            rightHead.SetActive(false);
        }

        if (leftTrigger.isTrigger && !leftDamage)
        {
            leftDamage = true;
            leftHead.SetActive(true);
            StopCoroutine("ShotWater");
            StartCoroutine("ShotWater");
        }
        else if (!leftTrigger.isTrigger && leftDamage)
        {
            leftDamage = false;
            leftHead.SetActive(false);
        }
    }

    System.Collections.IEnumerator ShotWater()
    {
        // Starting at the 2 s threshold makes the first shot happen on the first unpaused frame.
        float timer = 2f;

        while (rightDamage || leftDamage)
        {
            if(!isTimeStop)
            {
                timer += Time.deltaTime;

                if(timer >= 2f)
                {
                    timer = 0;

                    if(rightDamage)
                    {
                        // Each shot clones the template, places it where the template sits under
                        // the same parent, starts it at zero scale and initialises it before
                        // pushing it.
                        GameObject obj = Instantiate(rightwater);
                        obj.SetActive(true);
                        obj.transform.parent = rightwater.transform.parent;
                        obj.transform.localPosition = rightwater.transform.localPosition;
                        obj.transform.localScale = Vector3.zero;
                        obj.GetComponent<DamageWaterObject>().Init();
                        // The impulse is (0.6, 1)*1.5 = (0.9, 1.5), up and to the right; the left
                        // shot mirrors x to -0.9.
                        obj.GetComponent<Rigidbody2D>().AddForce(new Vector3(0.6f, 1f, 0) * 1.5f, ForceMode2D.Impulse);
                    }

                    if(leftDamage)
                    {
                        GameObject obj = Instantiate(leftwater);
                        obj.SetActive(true);
                        obj.transform.parent = leftwater.transform.parent;
                        obj.transform.localPosition = leftwater.transform.localPosition;
                        obj.transform.localScale = Vector3.zero;
                        obj.GetComponent<DamageWaterObject>().Init();
                        obj.GetComponent<Rigidbody2D>().AddForce(new Vector3(-0.6f, 1f, 0) * 1.5f, ForceMode2D.Impulse);
                    }
                }
            }

            yield return new WaitForEndOfFrame();
        }
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if(b)
        {
            // Only the particle system is frozen here; the shooting coroutine pauses itself by
            // checking isTimeStop.
            particle.playbackSpeed = 0;
        }
        else
        {
            particle.playbackSpeed = 1;
        }
    }
}

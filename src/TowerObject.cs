/*
 * Launches a fan of missiles from a tower after the balloon touches its trigger. Init creates
 * missileNum hidden missiles from randomly chosen templates, all starting at the first template's
 * position, each with a direction spread over a 140 degree fan. OnTriggerStay2D sets the Attack
 * animator trigger once per attack; Update launches the missiles once aniTimer reaches 1, moves
 * them outward for 5 seconds, then hides them, returns them to the start and clears isDamage so
 * the next contact can attack again.
 */
using UnityEngine;
using System.Collections.Generic;


public class TowerObject : ObjectController {





    [SerializeField]
    private Animator animator;

    [SerializeField]
    private Transform[] missiles;

    [SerializeField]
    private int missileNum = 5;

    [SerializeField]
    private float missileSpeed = 10;

    /// <summary>
    /// Nothing in this class raises aniTimer; Update only reads it and resets it to 0 after a
    /// volley.
    /// </summary>
    [SerializeField]
    private float aniTimer = 0;


    bool isShot;
    float attackTimer;

    List<Transform> list_m = new List<Transform>();

    [SerializeField]
    List<Vector3> list_vec = new List<Vector3>();


    public override void Init()
    {
        objectName = "Tower";
        isDamage = false;
        isTimeStop = false;

		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        animator.Play("idle");

        float temp = 0;

        for (int i = 0; i < missileNum; i++)
        {
            GameObject go = Instantiate(missiles[Random.Range(0, missiles.Length)].gameObject) as GameObject;
            go.GetComponent<DamageObject>().Init();

            go.transform.parent = transform;
            go.transform.position = missiles[0].position;
            go.transform.localScale = Vector3.one;

            // Each angle sits at the centre of an equal slice of the 140 degree fan: with
            // missileNum 5 each slice is 28 degrees, giving -56, -28, 0, 28 and 56.
            temp = (140.0f / (missileNum * 1.0f))*(i + 0.5f) - 70.0f;
            Vector3 v = Quaternion.Euler(0, 0, temp) * Vector3.up;
            list_vec.Add(v);
            go.transform.localEulerAngles = new Vector3(0, 0, temp);
            list_m.Add(go.transform);
            go.SetActive(false);

        }
    }

    

    void Update()
    {
        // Pausing freezes the missiles and the 5 second flight timer together.
        if (isTimeStop) return;


        if (isShot)
        {

            attackTimer += Time.deltaTime;
            if (attackTimer > 5.0f)
            {
                isShot = false;
                isDamage = false;
                aniTimer = 0;
                attackTimer = 0;

                for (int i = 0; i < list_m.Count; i++)
                {
                    list_m[i].gameObject.SetActive(false);
                    list_m[i].position = missiles[0].position;
                }
            }
            else
            {
                for (int i = 0; i < list_m.Count; i++)
                {
                    // Directions are added to world position, so each missile travels missileSpeed
                    // units per second along its fan direction.
                    list_m[i].position += list_vec[i] * missileSpeed * Time.deltaTime;
                }
            }
        }

        if (aniTimer >= 1 && !isShot)
        {
            isShot = true;

            for (int i = 0; i < list_m.Count; i++)
            {
                list_m[i].gameObject.SetActive(true);
            }
        }



        

    }

    void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag.Equals("balloon"))
        {
            if (!isTimeStop)
            {
                if (!isDamage)
                {
                    isDamage = true;
                    isShot = false;
                    animator.SetTrigger("Attack");
                }
            }
        }
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            animator.speed = 0;
        }
        else
        {
            animator.speed = 1;
        }

    }
}

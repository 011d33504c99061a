/*
 * Spawns balloonNum inactive copies, each picked at random from balloonObj, as children during
 * Init. When the player balloon stays inside the trigger, every copy is moved to a random spot
 * along the bottom edge of the BoxCollider2D and launched through DamageBalloonObject.StartMove,
 * aimed roughly toward the player balloon. isDamage blocks further launches. Update counts timer
 * and clears isDamage once balloonLife seconds have passed, which allows the next launch. A time
 * stop pauses that countdown and blocks new launches.
 */
using UnityEngine;
using System.Collections.Generic;

public class BalloonAreaController : ObjectController
{
    [SerializeField]
    private GameObject[] balloonObj;
    [SerializeField]
    private int balloonNum;
    [SerializeField]
    private float balloonLife = 30f;
    [SerializeField]
    private Vector2 balloonSpeed;

    private List<GameObject> balloons = new List<GameObject>();

    private Vector3 moveVec;

    private float timer;

    public void SetBalloonNum(int b)
    {
        balloonNum = b;
    }

    public int GetBalloonNum()
    {
        return balloonNum;
    }

    public void SetBalloonlife(float f)
    {
        balloonLife = f;
    }

    public float GetBalloonlife()
    {
        return balloonLife;
    }

    public override void Init()
    {
        objectName = "BalloonArea";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        // The balloons list is filled only here, so Init must run before any trigger. A second
        // Init call adds another full set without clearing the first.
        for(int i = 0; i < balloonNum; i++)
        {
            GameObject go = (GameObject)Instantiate(balloonObj[Random.Range(0,balloonObj.Length)]);
            go.transform.parent = transform;
            go.transform.localScale = Vector3.one;
            go.SetActive(false);
            balloons.Add(go);
        }
    }

    void Update()
    {
        if (isTimeStop)
            return;

        timer += Time.deltaTime;
        // With the default balloonLife of 30, a launch at timer 0 allows the next one only after
        // timer passes 30 seconds.
        if (timer > balloonLife)
        {
            isDamage = false;
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag.Equals("balloon"))
        {
            if(!isTimeStop && !isDamage)
            {
                isDamage = true;
                timer = 0f;

                // Direction from this area to the player balloon, normalized, with x then damped
                // to a tenth: for example (0.6, 0.8) becomes (0.06, 0.8).
                Vector3 pos = gamecore.balloon.transform.position - transform.position;
                pos.Normalize();
                pos.x = pos.x * 0.1f;
                for (int i = 0; i < balloons.Count; i++)
                {
                    // x is random within half the collider width on either side of centre, and y
                    // sits at the bottom edge, at minus half the height.
                    balloons[i].transform.localPosition = new Vector3(Random.Range(-GetComponent<BoxCollider2D>().size.x * 0.5f, GetComponent<BoxCollider2D>().size.x * 0.5f), -GetComponent<BoxCollider2D>().size.y * 0.5f, 0);
                    balloons[i].GetComponent<DamageBalloonObject>().Init();
                    balloons[i].GetComponent<DamageBalloonObject>().StartMove(pos, balloonSpeed, balloonLife);
                    balloons[i].SetActive(true);
                }
            }
        }
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
    }
}

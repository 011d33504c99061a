/*
 * A car that spins its wheel tweens while it moves, reports a damage event to the game controller
 * when it collides with a balloon, and puffs smoke from a spawner point. Init clears movement,
 * disables the wheels, builds a pool of three smoke objects under the "Effects" object and starts
 * SmokeCreate. That coroutine reuses the pool round-robin every two seconds once the game has
 * started. TimeStop halts the animation, the wheels and the smoke loop, and restarts them on
 * resume. The car's position is not changed here; CarAreaObject moves it using moveSpeed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

public class CarObject : ObjectController {
    [SerializeField]
    private bool isMove = false;
    [SerializeField]
    private TweenRotation wheel1 = null;
    [SerializeField]
    private TweenRotation wheel2 = null;
    [SerializeField]
    private TweenRotation wheel3 = null;
    [SerializeField]
    private Animation ani = null;
    public GameObject spawner;
    public GameObject[] smoke;
    /// <summary>
    /// The next pool slot to reuse. It wraps to 0 after the last slot, which keeps it within
    /// 0..smokes.Count-1, so the Clamp in SmokeCreate never changes it.
    /// </summary>
    private int smokeIndex = 0;
    public float moveSpeed = 2f;
    private List<GameObject> smokes = new List<GameObject>();
    /// <summary>
    /// Loop condition of SmokeCreate. TimeStop(true) clears it, so the loop ends after its current
    /// two-second wait.
    /// </summary>
    private bool isPlay = true;

    public override void Init() {

        objectName = "Car";
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        isMove = false;
		if (wheel1 != null)
			wheel1.enabled = false;
		if (wheel2 != null)
			wheel2.enabled = false;
		if (wheel3 != null)
			wheel3.enabled = false;

        // Smoke prefabs are assigned round-robin to the three pool slots, so with two prefabs the
        // slots get prefab 0, 1, 0.
        for (int i = 0; i < 3; i++) {
            GameObject smokePrefab = Instantiate(smoke[i % smoke.Length]);
            smokePrefab.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;
            smokePrefab.SetActive(false);
            smokePrefab.GetComponent<SmokeObject>().Init();
            smokes.Add(smokePrefab);
        }
        StartCoroutine("SmokeCreate");
    }
	
	private void Update () {

        if (isTimeStop || !gamecore.isStart) {
            return;
        }

    }

    void OnCollisionEnter2D(Collision2D col) {

        if (col.gameObject.tag.Equals("balloon")) {
            // Damage is reported only when isDamage has been set, which CarAreaObject does after
            // Init, and only while time is not stopped.
            if (isDamage == true && !isTimeStop) {
                gamecore.DamageEvent(transform.position);
            }
        }
    }

    /// <summary>
    /// Only enables or disables the wheel tweens. It does not change their spin direction.
    /// </summary>
    public void SetMove(bool b) {
        isMove = b;
        if (isMove) {
			if (wheel1 != null)
				wheel1.enabled = true;
			if (wheel2 != null)
				wheel2.enabled = true;
			if (wheel3 != null)
				wheel3.enabled = true;
        } else {
			if (wheel1 != null)
				wheel1.enabled = false;
			if (wheel2 != null)
				wheel2.enabled = false;
			if (wheel3 != null)
				wheel3.enabled = false;
        }
    }

    /// <summary>
    /// Marks the car as moving and aims every wheel tween at +360 degrees around Z when b is true,
    /// or -360 when false, then plays it forward.
    /// </summary>
    public void SetMoveFront(bool b) {

        isMove = true;

        if (b) {
            if (wheel1 != null) {
                wheel1.to = new Vector3(0, 0, 360);
                wheel1.PlayForward();
            }  
			if (wheel2 != null) {
                wheel2.to = new Vector3(0, 0, 360);
                wheel2.PlayForward();
            }
			if (wheel3 != null) {
                wheel3.to = new Vector3(0, 0, 360);
                wheel3.PlayForward();
            }
        } else {
			if (wheel1 != null) {
				wheel1.to = new Vector3(0, 0, -360);
				wheel1.PlayForward();
			}
			if (wheel2 != null) {
				wheel2.to = new Vector3(0, 0, -360);
				wheel2.PlayForward();
			}
			if (wheel3 != null) {
				wheel3.to = new Vector3(0, 0, -360);
				wheel3.PlayForward();
			}
        }
    }

    public override void TimeStop(bool b) {
        isTimeStop = b;
        if (b) {
            isPlay = false;
            ani.Stop();
            if (wheel1 != null)
                wheel1.enabled = false;
            if (wheel2 != null)
                wheel2.enabled = false;
            if (wheel3 != null)
                wheel3.enabled = false;
        } else {
            isPlay = true;
            // Stopping before starting keeps a resume from running two smoke loops at once.
            StopCoroutine("SmokeCreate");
            StartCoroutine("SmokeCreate");
            ani.Play();
            // Wheels resume only if the car was moving before the stop.
            if (isMove) {
				if (wheel1 != null)
					wheel1.enabled = true;
				if (wheel2 != null)
					wheel2.enabled = true;
				if (wheel3 != null)
					wheel3.enabled = true;
            }
        }
    }

    private IEnumerator SmokeCreate() {

        // The random 0 to 2 s first delay staggers puffs between cars.
        yield return new WaitForSeconds(Random.Range(0f, 2f));

        while (isPlay) {

            if (gamecore.isStart) {
                GameObject obj = smokes[Mathf.Clamp(smokeIndex, 0, smokes.Count)];
                if (obj != null) {
                    obj.transform.position = spawner.transform.position;
                    obj.GetComponent<SmokeObject>().Play();
                }
                smokeIndex++;
                if (smokeIndex >= smokes.Count) {
                    smokeIndex = 0;
                }
            }

            yield return new WaitForSeconds(2f);
        }
    }

    private void OnDestroy() {
        // The puffs are parented under "Effects", not under the car, so they are destroyed here
        // rather than with the car.
        foreach (GameObject s in smokes) {
            if (s != null) {
                Destroy(s, s.activeSelf ? 5f : 0f);   // a puff in the air (maybe on the balloon) ends its 4 s first
            }
        }
        smokes.Clear();
    }

}

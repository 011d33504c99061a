/*
 * Drives a crane car from its start marker to its end marker and back on a random 3–5 second idle
 * cycle. The hanging line either bobs up and down through a scale tween or, for the fall type,
 * releases an iron bar under physics once the car arrives. Update counts idle time and launches
 * LoopEvent, which may launch StartFall; isDamage marks a trip in progress and isFall marks a
 * dropped bar, and both pause the idle countdown. TimeStop freezes tweens, physics, animation and
 * the smoke loop. Init must run before Update, since it looks up gamecore.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CraneCarObject : ObjectController
{

    [SerializeField] private TweenScale lineTween;

    [SerializeField] private bool isMove = true;
    /// <summary>
    /// Target Y scale of the line; the tween runs downScaleY / downSpeedforSec seconds, e.g. 8 /
    /// 1.5 ≈ 5.33 s.
    /// </summary>
    [SerializeField] private float downScaleY = 8.0f;
    [SerializeField] private float downSpeedforSec = 1.5f;
    /// <summary>
    /// Seconds of unpaused time between StartFall starting and the bar being released.
    /// </summary>
    [SerializeField] private float fallWaitTime = 1.0f;
    [SerializeField] private float moveSpeed = 1.0f;

    [SerializeField] private GameObject point;
    [SerializeField] private Rigidbody2D ironbar;

    [SerializeField] private Transform start;
    [SerializeField] private Transform end;
    [SerializeField] private GameObject car;
    [SerializeField] private TweenRotation wheel1;
    [SerializeField] private TweenRotation wheel2;
    [SerializeField] private Animation ani;

    private float timer = 0;
    /// <summary>
    /// Idle time before the next trip, rerolled in [3, 5) seconds by Init and each time a trip
    /// starts.
    /// </summary>
    private float waitTimer = 5.0f;
	
	public GameObject spawner;
	public GameObject[] smoke;
	/// <summary>
	/// Pool of three smoke instances that SmokeCreate cycles through.
	/// </summary>
	private List<GameObject> smokes = new List<GameObject>();

	public CraneType type;
	public enum CraneType
	{
		TYPE_UPDOWN,
		TYPE2_FALL,
	}
	
	/// <summary>
	/// True while the bar is free under physics; Update stops pinning it and pauses the idle
	/// countdown.
	/// </summary>
	private bool isFall = false;
	
	public bool GetIsMove() { return isMove; }
	public void SetIsMove(bool b) { isMove = b; }

    public float GetDownScaleY() { return downScaleY; }
    public void SetDownScaleY(float f) { downScaleY = f; }

    public float GetDownSpeedforSec() { return downSpeedforSec; }
    public void SetDownSpeedforSec(float f) { downSpeedforSec = f; }

    public float GetFallWaitTime() { return fallWaitTime; }
    public void SetFallWaitTime(float f) { fallWaitTime = f; }
	
	public override void Init()
	{
		objectName = "CraneCar";
		isDamage = false;
		isTimeStop = false;
		
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		ironbar.isKinematic = true;

		if(type == CraneType.TYPE_UPDOWN)
		{
			lineTween.enabled = true;
			lineTween.to = new Vector3(1,downScaleY,1);
			lineTween.duration = (downScaleY/downSpeedforSec);
		}
		else if(type == CraneType.TYPE2_FALL)
		{
			lineTween.enabled = false;
		}

        timer = 0;

        waitTimer = Random.Range(3.0f, 5.0f);
		
		for(int i=0;i<3;i++)
		{
			// Prefabs are picked by index modulo smoke.Length, so with two prefabs the pool holds
			// prefab 0, 1, 0.
			GameObject g = (GameObject)Instantiate(smoke[i%smoke.Length]);
			g.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;
			g.SetActive(false);
			g.GetComponent<SmokeObject>().Init();
			
			smokes.Add(g);
		}

		car.transform.localPosition = start.localPosition;
		
		StartCoroutine("SmokeCreate");
	}

	void Update()
	{
		// Pinning runs before the pause check, so the bar follows the hook even while time is
		// stopped or before the game starts, unless it has been dropped.
		if(isFall == false)
			ironbar.gameObject.transform.position = point.transform.position;
		
		if(isTimeStop || gamecore.isStart == false)
			return;
		
		if(isDamage == false && isFall == false)
		{
			timer += Time.deltaTime;

			wheel1.enabled = false;
			wheel2.enabled = false;
			
			// isDamage is set first so the countdown halts until LoopEvent clears it; stopping
			// before starting keeps a single trip running.
			if(timer > waitTimer)
			{
				isDamage = true;
				timer = 0;
                waitTimer = Random.Range(3.0f, 5.0f);

				StopCoroutine("LoopEvent");
				StartCoroutine("LoopEvent");
			}
		}
	}
	
	/// <summary>
	/// Swaps from and to so each replay runs the line the other way, with the same duration and a
	/// random 2–4 second delay, making the line alternate down and up.
	/// </summary>
	public void TweenScaleFinish()
	{
		Vector3 vec = lineTween.to;
		lineTween.to = lineTween.from;
		lineTween.from = vec;
		lineTween.duration = (downScaleY/downSpeedforSec);
		lineTween.delay = Random.Range(2.0f,4.0f);
		lineTween.ResetToBeginning();
		lineTween.PlayForward();
	}

    IEnumerator LoopEvent()
    {
        // Unit direction from start to end; the return leg subtracts the same vector.
        Vector3 moveVec = (end.localPosition - start.localPosition).normalized;
        bool b = true;

        float timer = 0;

        if (isMove)
        {
            wheel1.PlayForward();
            wheel2.PlayForward();

            while (b)
            {
                if (!isTimeStop)
                    car.transform.localPosition += moveVec * moveSpeed * Time.deltaTime;

                yield return new WaitForEndOfFrame();

                // Arrival is checked after the frame's step, so the car stops within 0.1 units of
                // the marker rather than exactly on it.
                if (Vector3.Distance(car.transform.localPosition, end.localPosition) < 0.1f)
                    b = false;
            }

            b = true;
            timer = 0;
        }

        // One second of unpaused time at the end marker; for the fall type the bar release starts
        // here and runs alongside the rest of this coroutine.
        while (b)
        {
            if (!isTimeStop)
                timer += Time.deltaTime;

            wheel1.enabled = false;
            wheel2.enabled = false;

            yield return new WaitForEndOfFrame();

            if (timer > 1.0f)
            {
                b = false;

                if (type == CraneType.TYPE2_FALL)
                {
                    StartCoroutine("StartFall");
                }
            }
        }

        b = true;
        timer = 0;

        while (b)
        {
            if (!isTimeStop)
                timer += Time.deltaTime;

            wheel1.enabled = false;
            wheel2.enabled = false;

            yield return new WaitForEndOfFrame();

            if (timer > 1.0f)
            {
                b = false;
            }
        }

        if (isMove)
        {
            // Swapping from and to reverses the wheels for the return drive; the second swap after
            // arrival restores their direction for the next trip.
            Vector3 vec = wheel1.to;
            wheel1.to = wheel1.from;
            wheel1.from = vec;
            vec = wheel2.to;
            wheel2.to = wheel2.from;
            wheel2.from = vec;

            wheel1.PlayForward();
            wheel2.PlayForward();

            b = true;

            while (b)
            {
                if (!isTimeStop)
                    car.transform.localPosition -= moveVec * moveSpeed * Time.deltaTime;

                yield return new WaitForEndOfFrame();

                if (Vector3.Distance(car.transform.localPosition, start.localPosition) < 0.1f)
                    b = false;
            }

            wheel1.enabled = false;
            wheel2.enabled = false;

            vec = wheel1.to;
            wheel1.to = wheel1.from;
            wheel1.from = vec;
            vec = wheel2.to;
            wheel2.to = wheel2.from;
            wheel2.from = vec;
        }

        // Re-arms the idle countdown; if the bar is still down, isFall keeps the countdown paused
        // until StartFall resets it.
        isDamage = false;
    }
	
	IEnumerator StartFall()
	{
		bool b = true;
		
		float timer = 0;
		
		while(b)
		{
			if(!isTimeStop)
				timer += Time.deltaTime;
			
			yield return new WaitForEndOfFrame();
			
			// isFall stops Update from pinning the bar, and leaving kinematic lets physics drop
			// it.
			if(timer > fallWaitTime)
			{
				isFall = true;
				
				b = false;
				
				ironbar.isKinematic = false;
			}
		}
		
		b = true;
		
		timer = 0;
		
		while(b)
		{
			if(!isTimeStop)
				timer += Time.deltaTime;
			
			yield return new WaitForEndOfFrame();
			
			// After ten unpaused seconds the bar is frozen and snapped back to the hook.
			if(timer > 10.0f)
			{
				b = false;
				isFall = false;
				ironbar.isKinematic = true;
				
				ironbar.gameObject.transform.position = point.transform.position;
			}
		}
	}
	
	public override void TimeStop(bool b)
	{
		isTimeStop = b;
		
		if(b)
		{
			lineTween.enabled = false;
			// A kinematic bar halts mid-fall; resume restores physics only when isFall shows it
			// was dropped.
			ironbar.isKinematic = true;

            // Clearing isPlay ends SmokeCreate's loop at its next check.
            isPlay = false;
            ani.Stop();

            wheel1.enabled = false;
            wheel2.enabled = false;
		}
		else
		{
			if(type == CraneType.TYPE_UPDOWN)
				lineTween.enabled = true;
			
			if(type == CraneType.TYPE2_FALL && isFall)
			{
				ironbar.isKinematic = false;
			}

            isPlay = true;
            // Stopping before restarting keeps one smoke loop running; its random start delay
            // applies again.
            StopCoroutine("SmokeCreate");
            StartCoroutine("SmokeCreate");
            ani.Play();

            // While idle with the game started, Update switches the wheels off again on its next
            // frame, as do LoopEvent's waiting loops.
            wheel1.enabled = true;
            wheel2.enabled = true;
		}
	}

	private int smokeIndex = 0;
	
	private bool isPlay = true;

	private IEnumerator SmokeCreate()
	{
        yield return new WaitForSeconds(Random.Range(0f, 2f));

		while(isPlay)
		{
			if(gamecore.isStart)
			{
				// Round-robin over the pool: 0, 1, 2, then the increment wraps back to 0.
				GameObject g = smokes[Mathf.Clamp(smokeIndex, 0, smokes.Count)];
				
				if(g != null)
				{
					g.transform.position = spawner.transform.position;
					g.GetComponent<SmokeObject>().Play();
				}
				
				smokeIndex ++;
				
				if(smokeIndex >= smokes.Count)
					smokeIndex = 0;
			}
			
			// One puff every two seconds; before the game starts the index does not advance.
			yield return new WaitForSeconds(2);
		}
	}

}

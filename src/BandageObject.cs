/*
 * Grabs the player balloon when it enters the trigger and SetHold(isKinematic) accepts. It then
 * shows both arrow UIs and can move spawner to the balloon's current position. While holding,
 * FixedUpdate pulls the balloon toward spawner, and Update fires DeathEvent after 3 seconds, then
 * releases. A time stop freezes both the pull and the countdown.
 */
using UnityEngine;

public class BandageObject : ObjectController {

	[SerializeField]
	private Transform spawner;

    [SerializeField]
    private bool isSpawnerMove = true;

    [SerializeField]
    private bool isKinematic;

	private float timer;
	private float posTimer;
	private bool isHold;

	public override void Init()
    {
        objectName = "Bandage";
        isDamage = true;
		isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
	}

    /// <summary>
    /// Hides the FixedUpdate inherited from ObjectController with its own version.
    /// </summary>
    new void FixedUpdate()
    {
        if (isTimeStop)
            return;

        if (isHold)
        {
            // posTimer grows by 4 per second, so the Lerp factor reaches 1 after 0.25 s; after
            // that the balloon is placed exactly on spawner every step.
            if (posTimer < 1f)
                posTimer += Time.deltaTime * 4f;
            else
                posTimer = 1f;
            gamecore.balloon.transform.position = Vector3.Lerp(gamecore.balloon.transform.position, spawner.position, posTimer);
        }
    }

	void Update()
    {
        if (isTimeStop)
            return;
        if (isHold)
        {
            timer += Time.deltaTime;
            if (timer > 3f)
            {
                gamecore.DeathEvent (Vector3.zero);
                isHold = false;
            }
        }
	}

	void OnTriggerEnter2D(Collider2D col)
    {
        // Because of short-circuit evaluation, SetHold is called only for the balloon while no
        // hold is active. Its return value decides whether the hold starts.
        if (col.gameObject.tag.Equals("balloon") && !isHold && gamecore.balloon.SetHold(isKinematic))
        {
			isHold = true;
			timer = 0f;
			gamecore.hud.ArrowUISet (true, Vector3.zero, Vector3.zero);
			gamecore.hud.ArrowRUISet (true, Vector3.zero, Vector3.zero);
            // When isSpawnerMove is set, the balloon is held where it touched; otherwise it is
            // dragged to spawner's fixed position.
            if(isSpawnerMove)
            {
                spawner.position = col.gameObject.transform.position;
            }
		}
	}

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
    }
}

/*
 * Launch-and-return projectile. Its resting local pose is captured once, by Awake or by Init,
 * whichever runs first. StartAttack aims it at a world point, and Update then moves it there at
 * speed units per second and hides it on arrival. Touching the balloon sends one DamageEvent and
 * hides it early. InitPosition restores the saved pose and shows it again. Movement pauses while
 * its own time-stop flag or the GameController's isTimeStop is set.
 */
using UnityEngine;

// Missile of the missile box: flies to the aimed point, hurts the balloon on touch,
// and waits hidden until the box puts it back.
public class MissileObject : ObjectController
{
    public float speed = 10f;

    private bool isAttack;
    /// <summary>
    /// Guards the saved pose, so a later call made during flight cannot overwrite it with the
    /// flying position.
    /// </summary>
    private bool isStartPos;
    private Vector3 startPos;
    private Quaternion startRot;
    private Vector3 target;

    public override void Init()
    {
        objectName = "Missile";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        SaveStartPosition();
    }

    void Awake()
    {
        SaveStartPosition();
    }

    private void SaveStartPosition()
    {
        if (isStartPos)
            return;
        isStartPos = true;
        startPos = transform.localPosition;
        startRot = transform.localRotation;
    }

    // fly to the world point _target at _speed units per second
    public void StartAttack(Vector3 _target, float _speed)
    {
        if (gamecore == null)
        {
            gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        }
        SaveStartPosition();

        // Keeps the missile's own z, so the distance and direction below work in the x-y plane
        // only.
        target = new Vector3(_target.x, _target.y, transform.position.z);
        speed = _speed;
        isDamage = false;
        isAttack = true;
        gameObject.SetActive(true);

        Vector3 dir = target - transform.position;
        // 57.29578 is degrees per radian, so the Atan2 angle becomes a z rotation in degrees that
        // points the missile along its path.
        transform.eulerAngles = new Vector3(0f, 0f, Mathf.Atan2(dir.y, dir.x) * 57.29578f);
    }

    // back to the launcher, ready for the next volley
    public void InitPosition()
    {
        isAttack = false;
        isDamage = false;
        transform.localPosition = startPos;
        transform.localRotation = startRot;
        gameObject.SetActive(true);
    }

    void Update()
    {
        if (!isAttack || isTimeStop || (gamecore != null && gamecore.isTimeStop))
            return;

        float step = speed * Time.deltaTime;
        // Snaps to the target when it is within one frame's step, so it never overshoots. For
        // example, at speed 10 and a 0.02 s frame the step is 0.2.
        if (Vector3.Distance(transform.position, target) <= step)
        {
            transform.position = target;
            Explode();
        }
        else
        {
            transform.position += (target - transform.position).normalized * step;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // isDamage limits each flight to one hit; StartAttack clears it for the next flight.
        if (!isAttack || isDamage)
            return;

        if (col.tag.Equals("balloon"))
        {
            isDamage = true;
            gamecore.DamageEvent(transform.position);
            Explode();
        }
    }

    private void Explode()
    {
        isAttack = false;
        gameObject.SetActive(false);
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
    }
}

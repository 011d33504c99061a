/*
 * A cement projectile that is reused rather than recreated. Init builds its particle effect and
 * deactivates it. Play reactivates it with physics, sprite and a scale tween. Any collision hides
 * it, plays the particles and, if it hit a balloon that is not in STATE_CLEAR, calls CementEvent
 * with cementTime. The Destroy coroutine deactivates it 0.7 s later and resets its state so that
 * Play can reuse it. TimeStop freezes the physics body and the tween.
 */
using UnityEngine;
using System.Collections;

public class CementObject : ObjectController {
    public float cementTime = 3f;
    public GameObject ptc;
    private ParticleSystem particles;
    /// <summary>
    /// True from Play until Destroy finishes. Destroy does nothing while it is false.
    /// </summary>
    public bool alive = false;
    private float timer = 0f;

    void Update() {

        if (isTimeStop) {
            return;
        }

        if (alive) {
            timer += Time.deltaTime;
            // After 5 s alive without a collision, the same teardown as on impact runs.
            if (timer > 5f) {
                StartCoroutine("Destroy");
            }
        }
    }

    void OnCollisionEnter2D(Collision2D col) {
        // Turning off the collider and freezing the body stops further contacts while the
        // particles play.
        GetComponent<CircleCollider2D>().enabled = false;
        GetComponent<Rigidbody2D>().isKinematic = true;
        GetComponent<SpriteRenderer>().enabled = false;
        particles.Play();
        StartCoroutine("Destroy");

        if (col.gameObject.tag.Equals("balloon")) {
            if (gamecore.balloon._state != BalloonController.BalloonState.STATE_CLEAR) {
                gamecore.CementEvent(cementTime);
            }
        }
    }

    public override void Init() {

        objectName = "Cement";
        isDamage = false;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();  

        if (ptc != null) {
            GameObject _ptc = Instantiate(ptc);
            _ptc.transform.parent = transform;
            _ptc.transform.position = transform.position;
            particles = _ptc.GetComponent<ParticleSystem>();
            // Particles stay stopped until an impact. Play and Destroy both use particles, so they
            // rely on ptc having been set.
            particles.Stop();
        }

        gameObject.SetActive(false);       
    }

    public override void TimeStop(bool b) {
        isTimeStop = b;
        if (b) {
            GetComponent<Rigidbody2D>().isKinematic = true;
            GetComponent<TweenScale>().enabled = false;
        } else {
            GetComponent<Rigidbody2D>().isKinematic = false;
            GetComponent<TweenScale>().enabled = true;
        }
    }

    public void Play() {
        alive = true;
        gameObject.SetActive(true);
        GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<Rigidbody2D>().isKinematic = false;
        GetComponent<SpriteRenderer>().enabled = true;
        particles.Stop();
        GetComponent<TweenScale>().ResetToBeginning();
        GetComponent<TweenScale>().PlayForward();
    }

    private IEnumerator Destroy() {
        if (!alive)
            yield break;

        yield return new WaitForSeconds(0.7f);
        alive = false;
        timer = 0f;
        // Rewinding the particle time makes the next impact start the effect from the beginning.
        particles.time = 0f;
        particles.Stop();
        // Resets rotation so the next drop starts upright.
        transform.eulerAngles = Vector3.zero;
        gameObject.SetActive(false);
    }

}

/*
 * Pooled projectile used by the mud waterfall and the pigeon. Init builds its particle child and
 * parks it inactive, and Play launches it. The Destroy coroutine hides, resets and deactivates it,
 * clearing alive so the owner's pool can reuse it. Init must run before Play, because Play uses
 * the particle system that Init creates.
 */
using UnityEngine;
using System.Collections;

public class OilObject : ObjectController {

    public GameObject ptc;

    ParticleSystem particles;

    public bool alive;

    float timer;

    void Update() {

        if(isTimeStop) return;

        if (alive) {

            // A projectile that hits nothing expires 5 s after Play.
            timer += Time.deltaTime;

            if (timer > 5.0f) {

                StartCoroutine("Destroy");
            }
        }
    }

    void OnCollisionEnter2D(Collision2D col) {

        // Any collision bursts the particles and starts cleanup. Only a balloon not in STATE_CLEAR
        // also gets the oil shower.
        particles.Play();

        StartCoroutine("Destroy");

        if (col.gameObject.tag.Equals("balloon")) {

            if(gamecore.balloon._state!=BalloonController.BalloonState.STATE_CLEAR)
            {
                gamecore.balloon.OilShower();
            }
        }
    }

	public override void Init() {

        objectName = "Oil";

        isDamage = false;

        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		if (ptc != null){

			GameObject p =(GameObject)Instantiate(ptc);

			p.transform.parent = transform;

			p.transform.position = transform.position;

			particles = p.GetComponent<ParticleSystem>();

			particles.Stop();
		}

        gameObject.SetActive(false);
	}

    public override void TimeStop(bool b){

        isTimeStop = b;

        if(b){

            GetComponent<Rigidbody2D>().isKinematic = true;

            GetComponent<TweenScale>().enabled = false;
        }
        else
        {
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

	IEnumerator Destroy() {

        // Makes a call on an already recycled projectile do nothing.
        if (!alive) yield break;

        yield return new WaitForEndOfFrame();

        GetComponent<CircleCollider2D>().enabled = false;

        GetComponent<Rigidbody2D>().isKinematic = true;

        GetComponent<SpriteRenderer>().enabled = false;

        // Collider, physics and sprite are already off, so the particles can play out during these
        // 0.7 s before the object is deactivated and reset.
        yield return new WaitForSeconds(0.7f);

		alive = false;

		timer = 0;

		particles.time = 0;

		particles.Stop();

		transform.eulerAngles = Vector3.zero;

        gameObject.SetActive(false);
	}
}

/*
 * Runs a one-shot delivery. When the balloon enters the trigger, the car drives from the start
 * marker to the end marker, tips out its cargo and drives back. CopyObjects turns the hidden
 * template boxes and bottles into kinematic copies. StartDelivery releases those copies into
 * physics, pushes them with an area effector, returns the car, waits and then rebuilds the copies.
 * isStart blocks a second run until the coroutine ends. isTimeStop pauses every timed loop, and
 * TimeStop freezes and later resumes the released boxes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DeliveryTruck : ObjectController {


	[SerializeField]
	private GameObject car;


	[SerializeField]
	private GameObject start;
	[SerializeField]
	private GameObject end;

	[SerializeField]
	private GameObject[] boxes;
    
    [SerializeField]
    private BottleObject[] objects;

    /// <summary>
    /// Holds one entry per boxesCopy entry, with zero for copies that have no Rigidbody2D, so index
    /// i still matches boxesCopy[i] when time resumes.
    /// </summary>
    private List<Vector2> boxVel = new List<Vector2>();
	private List<GameObject> boxesCopy = new List<GameObject>();
    private List<GameObject> objectsCopy = new List<GameObject>();

    [SerializeField]
    private GameObject effectArea;
	[SerializeField]
	private float force = 1f;
    [SerializeField]
    private float impulseValue = 0.2f;

    /// <summary>
    /// isStart stays true from the balloon trigger until the whole delivery coroutine ends.
    /// isReleased is true only after the cargo has been let go.
    /// </summary>
    private bool isStart = false; 
    private bool isReleased = false;
    [SerializeField]
    private float delay = 20f;

    public override void Init() {
		objectName = "DeliveryTruck";
		isDamage = false;
		isTimeStop = false;

		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		effectArea.SetActive (false);


		// The serialized boxes and bottles act only as templates: they stay inactive, and
		// CopyObjects clones them.
		for (int i = 0; i < boxes.Length; i++) {
			boxes [i].SetActive (false);
		}
        for (int i = 0; i < objects.Length; i++) {
            objects[i].gameObject.SetActive(false);
        }

		start.GetComponent<MeshRenderer> ().enabled = false;
		end.GetComponent<MeshRenderer> ().enabled = false;

		CopyObjects ();
	}

	public void CopyObjects() {
		// Old copies are destroyed before new ones are made, so each call leaves one copy per
		// template instead of piling them up. On the first call both lists are empty.
		for (int i = 0; i < boxesCopy.Count; i++) {
			Destroy (boxesCopy [i]);
		}
		boxesCopy.Clear ();

        for (int i = 0; i < objectsCopy.Count; i++) {
            // A bottle's bottom and top pieces are destroyed separately, then its root object.
            Destroy((objectsCopy[i].GetComponent<BottleObject>().bottom));
            Destroy((objectsCopy[i].GetComponent<BottleObject>().top));

            Destroy(objectsCopy[i]);
        }
        objectsCopy.Clear();

        for (int i = 0; i < boxes.Length; i++) {
			GameObject obj = Instantiate (boxes[i]) as GameObject;
			// Each copy takes the template's parent and world position, so it appears where the
			// template was placed.
			obj.transform.parent = boxes[i].transform.parent;
			obj.transform.position = boxes[i].transform.position;
			
			obj.SetActive (true);

			if (obj.GetComponent<Rigidbody2D> () != null) {
				// Copies stay kinematic, and so unaffected by gravity and forces, until
				// StartDelivery releases them.
				obj.GetComponent<Rigidbody2D> ().isKinematic = true;
			}
			boxesCopy.Add (obj);
		}

        for (int i = 0; i < objects.Length; i++)
        {
            GameObject obj = Instantiate(objects[i].gameObject) as GameObject;
            obj.transform.parent = objects[i].transform.parent;
            obj.transform.position = objects[i].transform.position;

            obj.SetActive(true);

            if (obj.GetComponent<Rigidbody2D>() != null)
            {
                obj.GetComponent<Rigidbody2D>().isKinematic = true;
            }

            if (obj.GetComponent<BottleObject>() != null)
            {
                obj.GetComponent<BottleObject>().Init();
            }

            objectsCopy.Add(obj);

        }
    }

    /// <summary>
    /// Because this is Stay rather than Enter, a balloon still inside the trigger can start a new
    /// run once the previous one ends. isStart keeps it to one run at a time.
    /// </summary>
    void OnTriggerStay2D(Collider2D col) {
		if (col.tag.Equals ("balloon") && !isTimeStop && !isStart) {
            isStart = true;
			StartCoroutine ("StartDelivery");
		}
	}

	/// <summary>
	/// Sequence: drive out, release the cargo, wait 5 seconds, drive back, wait delay seconds,
	/// rebuild the copies, clear the flags. Each loop yields every frame and skips its advance
	/// while isTimeStop is set, so a time stop pauses the run in place.
	/// </summary>
	IEnumerator StartDelivery() {
		bool flag = true;
		float timer = 0;

		Vector3 vec = end.transform.position - start.transform.position;
		// The car moves at 2 units per second along this direction. For example, a start at (0,0)
		// and an end at (10,0) give movevec (1,0) and about 5 seconds of travel.
		Vector3 movevec = vec.normalized;

		car.GetComponent<CarObject> ().SetMoveFront (false);
		while (flag) {
			if (!isTimeStop) {
				car.transform.position = car.transform.position + (movevec * Time.deltaTime * 2);
				// The leg ends when the car is within 0.1 of the end on x, or when the dot product
				// is no longer positive. A non-positive dot product means the car has reached or
				// passed the end along movevec, so a large frame step cannot overshoot forever.
				if (Mathf.Abs (car.transform.position.x - end.transform.position.x) < 0.1f || Vector3.Dot (end.transform.position - car.transform.position, movevec) <= 0) {
					flag = false;
				}
			}
			yield return new WaitForEndOfFrame ();
		}
		car.GetComponent<CarObject> ().SetMove (false);

		effectArea.SetActive (true);
		isReleased = true;


		// The effector pushes along the direction of travel: a positive force when driving right,
		// a negative one when driving left.
		if (movevec.x > 0) {
			effectArea.GetComponent<AreaEffector2D> ().forceMagnitude = force;
		} else {
			effectArea.GetComponent<AreaEffector2D> ().forceMagnitude = -force;
		}

		for (int i = 0; i < boxesCopy.Count; i++) {
			if (boxesCopy [i].GetComponent<Rigidbody2D> () != null) {
				boxesCopy [i].GetComponent<Rigidbody2D> ().isKinematic = false;
				boxesCopy [i].transform.parent = this.transform;
				if (movevec.x > 0) {
					// With the default impulseValue of 0.2, the kick is (0.1, 0.1) with a
					// clockwise spin when driving right, and (-0.1, -0.1) with a counter-clockwise
					// spin otherwise.
					boxesCopy [i].GetComponent<Rigidbody2D> ().AddForce (new Vector2(0.5f,0.5f) * impulseValue, ForceMode2D.Impulse);
					boxesCopy [i].GetComponent<Rigidbody2D> ().AddTorque (-0.1f, ForceMode2D.Impulse);
				} else {
					boxesCopy [i].GetComponent<Rigidbody2D> ().AddForce (new Vector2(-0.5f,-0.5f) * impulseValue, ForceMode2D.Impulse);
					boxesCopy [i].GetComponent<Rigidbody2D> ().AddTorque (0.1f, ForceMode2D.Impulse);
				}
			}
		}

        for (int i = 0; i < objectsCopy.Count; i++)
        {
            if (objectsCopy[i].GetComponent<Rigidbody2D>() != null)
            {
                objectsCopy[i].GetComponent<Rigidbody2D>().isKinematic = false;
                objectsCopy[i].transform.parent = this.transform;
                if (movevec.x > 0)
                {
                    objectsCopy[i].GetComponent<Rigidbody2D>().AddForce(new Vector2(0.5f, 0.5f) * impulseValue, ForceMode2D.Impulse);
                    objectsCopy[i].GetComponent<Rigidbody2D>().AddTorque(-0.1f, ForceMode2D.Impulse);
                }
                else
                {
                    objectsCopy[i].GetComponent<Rigidbody2D>().AddForce(new Vector2(-0.5f, -0.5f) * impulseValue, ForceMode2D.Impulse);
                    objectsCopy[i].GetComponent<Rigidbody2D>().AddTorque(0.1f, ForceMode2D.Impulse);
                }
            }

            if (objectsCopy[i].GetComponent<DamageObject>() != null)
            {
                // Once released, bottle copies that carry a DamageObject are switched to deal
                // damage.
                objectsCopy[i].GetComponent<DamageObject>().isDamage = true;
            }

        }

        flag = true;
		timer = 0;
		while (flag) {
            if (!isTimeStop)
            {
                timer += Time.deltaTime;
                if (timer > 5) {
                    flag = false;
                }
            }
			yield return new WaitForEndOfFrame ();
		}

		car.GetComponent<CarObject> ().SetMoveFront (true);

		effectArea.SetActive (false);

		flag = true;
		timer = 0;
		while (flag) {
            if (!isTimeStop)
            {
                car.transform.position = car.transform.position - (movevec * Time.deltaTime * 2);

                // This mirrors the outward stop rule: the dot product becomes non-negative once
                // the car has reached or passed the start while moving backwards.
                if (Mathf.Abs(car.transform.position.x - start.transform.position.x) < 0.1f || Vector3.Dot(start.transform.position - car.transform.position, movevec) >= 0)
                {
                    flag = false;
                }
            }
			yield return new WaitForEndOfFrame ();
		}
		car.GetComponent<CarObject> ().SetMove (false);

		flag = true;
		timer = 0;
		while (flag) {
			if (!isTimeStop) {
				timer += Time.deltaTime;
				if (timer > delay) {
					flag = false;
                }
			}
			yield return new WaitForEndOfFrame ();
		}

        // Replaces whatever is left of the released cargo with fresh kinematic copies, then
        // reopens the trigger.
        CopyObjects();

        isStart = false;
        isReleased = false;
        
	}

    /// <summary>
    /// Stopping saves each box copy's velocity and makes it kinematic, but only after a run has
    /// begun. Resuming restores physics with twice the saved velocity, and only once the cargo has
    /// been released. Bottle copies are not handled here.
    /// </summary>
    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            if (isStart)
            {
                boxVel.Clear();

                for (int i = 0; i < boxesCopy.Count; i++)
                {
                    if (boxesCopy[i].GetComponent<Rigidbody2D>() != null)
                    {

                        boxVel.Add(boxesCopy[i].GetComponent<Rigidbody2D>().velocity);

                        boxesCopy[i].GetComponent<Rigidbody2D>().isKinematic = true;
                    }
                    else
                    {
                        boxVel.Add(Vector2.zero);
                    }
                }
            }
        }
        else
        {
            if (isStart && isReleased)
            {
                for (int i = 0; i < boxesCopy.Count; i++)
                {
                    if (boxesCopy[i].GetComponent<Rigidbody2D>() != null)
                    {

                        boxesCopy[i].GetComponent<Rigidbody2D>().isKinematic = false;
                        boxesCopy[i].GetComponent<Rigidbody2D>().velocity = boxVel[i] * 2;
                    }
                }
            }
        }
    }
}

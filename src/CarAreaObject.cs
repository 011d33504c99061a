/*
 * Spawns copies of car prefabs at the start marker at random intervals and moves them in a
 * straight line toward the goal marker, destroying each one once it reaches the goal. Init hides
 * both markers, picks the first interval and computes the unit direction from start to goal.
 * Update skips all work while time is stopped. Otherwise it counts time, builds and sets up a car
 * when the interval runs out, and then steps every tracked car. Init must run before Update,
 * because both the direction and the interval come from it.
 */
using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

public class CarAreaObject : ObjectController {
    [SerializeField]
    private GameObject start;
    [SerializeField]
    private GameObject goal;
    [SerializeField]
    private CarObject[] cars;
    [SerializeField]
    private float maxSpeed = 3f;
    [SerializeField]
    private float minSpeed = 2f;
    [SerializeField]
    private float maxTurm = 10f;
    [SerializeField]
    private float minTurm = 5f;
    [SerializeField]
    private List<CarObject> list_car = new List<CarObject>();
    /// <summary>
    /// Seconds until the next spawn. It is re-rolled between minTurm and maxTurm after each car, so
    /// the default values give 5 to 10 s.
    /// </summary>
    private float turm = 5f;
    private float timer = 0f;
    private Vector3 moveVec = Vector3.zero;
    /// <summary>
    /// Stays true unless the goal lies to the right of the start. Only in that case are spawned
    /// cars turned 180 degrees about Y.
    /// </summary>
    private bool isLeft = true;

    public override void Init() {

        objectName = "CarArea";
        isDamage = false;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        start.GetComponent<MeshRenderer>().enabled = false;
        goal.GetComponent<MeshRenderer>().enabled = false;

        turm = Random.Range(minTurm, maxTurm);
        moveVec = (goal.transform.position - start.transform.position).normalized;
        if (moveVec.x > 0) {
            isLeft = false;
        }
    }

    private void Update () {

        if (isTimeStop) {
            return;
        }

        timer += Time.deltaTime;
        if (timer > turm) {

            timer = 0f;
            turm = Random.Range(minTurm, maxTurm);

            // The integer overload of Random.Range excludes cars.Length. The loop re-rolls until
            // it draws a non-null prefab entry.
            int idx = Random.Range(0, cars.Length);
            while (cars[idx] == null) {
                idx = Random.Range(0, cars.Length);
            }
            GameObject car = Instantiate(cars[idx].gameObject);

            car.transform.parent = transform;
            car.transform.position = start.transform.position;
            if (!isLeft)
                car.transform.localEulerAngles = new Vector3(0, 180, 0);

            // The car's Init turns its movement and wheels off, so damage and movement are
            // switched on only after Init has run.
            car.GetComponent<CarObject>().Init();
            car.GetComponent<CarObject>().isDamage = true;
            car.GetComponent<CarObject>().SetMove(true);
            car.GetComponent<CarObject>().moveSpeed = Random.Range(minSpeed, maxSpeed);

            list_car.Add(car.GetComponent<CarObject>());

        }

        // Walking backwards lets RemoveAt drop a car without skipping the next one.
        for (int i = list_car.Count - 1; i >= 0; i--) {
            // For a right-to-left path, say start x 5 and goal x 0, a car at x 0.1 gives 0.1 < 0.2
            // and is removed. For a left-to-right path, a car is removed once it is more than 0.2
            // past the goal's x.
            if (start.transform.position.x > goal.transform.position.x) {
                if (list_car[i].transform.position.x - goal.transform.position.x < 0.2f) {
                    Destroy(list_car[i].gameObject);
                    list_car.RemoveAt(i);
                } else {
					// Each car moves moveSpeed units per second along moveVec, so a speed of 2
					// covers 2 units per second.
					list_car[i].transform.position += moveVec * Time.deltaTime * list_car[i].moveSpeed;
                }
            } else {
                if (list_car[i].transform.position.x - goal.transform.position.x > 0.2f) {
                    Destroy(list_car[i].gameObject);
                    list_car.RemoveAt(i);
                } else {
					list_car[i].transform.position += moveVec * Time.deltaTime * list_car[i].moveSpeed;
                }
            }
        }


    }

    public override void TimeStop(bool b) {
        isTimeStop = b;
    }

}

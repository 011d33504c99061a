/*
 * Throws a randomly chosen ice ball from a random spawner each time isCreate changes to true, with
 * camera-shake calls on either side of the spawn. Update compares isCreate with prevCreate, so a
 * true value fires one throw and must go false before another can happen. A coroutine triggers a
 * hand-up animation every 20 to 40 seconds unless the balloon is dead or cleared. TimeStop stops
 * that coroutine and restarts it on resume, and it freezes the Animator.
 */
using UnityEngine;
using System.Collections;

public class YetiObject : ObjectController
{
	public GameObject[] iceBalls;
	public GameObject[] spawners;
	public bool isReverce;
	public bool isCreate;
	private bool prevCreate;

	void Update(){
		if(isTimeStop){
			return;
		}

		if(isCreate != prevCreate){
			prevCreate = isCreate;
			CreateIceball();
		}
	}

	public void CreateIceball(){
		// On a true-to-false change, Update only records prevCreate and nothing is thrown.
		if(!isCreate){
			return;
		}

		gamecore.ShakeCamera(true);

		GameObject tempIceBall = (GameObject)GameObject.Instantiate(iceBalls[Random.Range(0,iceBalls.Length)]);
		tempIceBall.transform.position = spawners[Random.Range(0,spawners.Length)].transform.position;
		tempIceBall.GetComponent<IceBallObject>().Init();
		// isReverce, set in Init, flips the impulse from (-30,10) to (30,10).
		if(!isReverce){
			tempIceBall.GetComponent<Rigidbody2D>().AddForce(new Vector2(-30.0f,10.0f),ForceMode2D.Impulse);
		} else {
			tempIceBall.GetComponent<Rigidbody2D>().AddForce(new Vector2(30.0f,10.0f),ForceMode2D.Impulse);
		}

		gamecore.ShakeCamera(false);

	}

	public override void Init ()
	{
		objectName = "Yeti";
		isDamage = true;
		isTimeStop = false; 
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		isCreate = prevCreate = false;

		// This is an exact float comparison, so only a y angle of exactly 180 counts as reversed.
		if(Mathf.Abs(transform.localEulerAngles.y) == 180.0f){
			isReverce = true;
		} else {
			isReverce = false;
		}

		StartCoroutine("HandupAni");
	}

	public override void TimeStop(bool b){
		isTimeStop = b;
		if(b){
			StopAllCoroutines();
			GetComponent<Animator>().speed = 0.0f;
		} else {
			// Restarting begins a fresh random wait rather than finishing the interrupted one.
			StartCoroutine("HandupAni");
			GetComponent<Animator>().speed = 1.0f;
		}
	}

	private IEnumerator HandupAni(){
		while(true){
			yield return new WaitForSeconds(Random.Range(20.0f,40.0f));
			if(gamecore.balloon._state != BalloonController.BalloonState.STATE_DEATH
				&& gamecore.balloon._state != BalloonController.BalloonState.STATE_CLEAR){
				GetComponent<Animator>().SetTrigger("isHandup");
			}
		}
	}
}

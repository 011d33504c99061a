/*
 * Makes a collectible gem piece that, the first time the balloon touches it, gives one piece
 * through the game controller, plays a sound, and runs a short effect before hiding itself. Init
 * must run before any collision, since it finds the controller and resets the pickup state for
 * reuse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InfinityFlyGemPiece : MonoBehaviour {

    public AudioClip clip;
	public GameObject[] sprites;
	public GameObject[] effects;

	InfinityFlyGameController gamecore;

	bool isCollider;

	// Use this for initialization
	public void Init () {
		
		gameObject.SetActive(true);

		// Looks up the controller by the "GameController" tag on each Init.
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<InfinityFlyGameController>();
		isCollider = false;
		sprites[0].GetComponent<SpriteRenderer>().color = Color.white;
		sprites[1].GetComponent<TweenAlpha>().enabled = true;
		for(int i=0;i<effects.Length;i++) {
			effects[i].SetActive(false);
		}
	}

	// 衝突判定
	void OnTriggerEnter2D(Collider2D col) {
		//バルーンと衝突
		if(col.tag.Equals("balloon") && gamecore.balloon._state != BalloonController.BalloonState.STATE_DEATH) {
			// The flag blocks a second pickup from later trigger events before the piece hides.
			if(!isCollider)
            {
                isCollider = true;

                gamecore.GetGemPiece();
                gamecore.PlaySFX(clip);

                StartCoroutine("EffectStart");
			}
		}
	}

	private IEnumerator EffectStart() {

		sprites[0].GetComponent<TweenAlpha>().ResetToBeginning();
		sprites[0].GetComponent<TweenAlpha>().PlayForward();
		sprites[1].GetComponent<TweenAlpha>().enabled = false;

		effects[0].SetActive(true);
		// Each of the three effect objects is shown for two frames in turn, then the piece hides
		// after 0.1 seconds more.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		effects[0].SetActive(false);

		effects[1].SetActive(true);
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		effects[1].SetActive(false);

		effects[2].SetActive(true);
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		effects[2].SetActive(false);

        yield return new WaitForSeconds(0.1f);
        gameObject.SetActive(false);
	}
}

/*
 * A gem piece that the balloon collects once: the collection is reported to the game controller, a
 * sound plays, a short frame-by-frame effect runs, and then the object destroys itself.
 */
using UnityEngine;
using System.Collections;
public class HalloGemPiece: MonoBehaviour {
  public GameObject[] sprites;
  public GameObject[] effects;
  public AudioClip clip;
  HalloGameController gamecore;
  /// <summary>
  /// Blocks a second collection when several trigger contacts arrive before the object is
  /// destroyed.
  /// </summary>
  bool isCollider = false;

  void Start () {
    gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<HalloGameController> ();
    for (int i = 0; i < effects.Length; i++) {
      effects [i].SetActive (false);
    }
  }

  void OnTriggerEnter2D (Collider2D col) {
    if (col.tag.Equals ("balloon") && gamecore.balloon._state != BalloonController.BalloonState.STATE_DEATH && !isCollider) {
      isCollider = true;
      gamecore.GetGemPiece ();
      gamecore.PlaySFX (clip);
      StartCoroutine ("EffectStart");
    }
  }
  void OnDestroy(){
    StopAllCoroutines ();
  }
  /// <summary>
  /// Needs at least two sprites and three effects. It fades the first sprite, shows each effect for
  /// two frames in turn, then destroys the object after 0.1 s.
  /// </summary>
  IEnumerator EffectStart () {
    sprites [0].GetComponent<TweenAlpha> ().PlayForward ();
    sprites [1].GetComponent<TweenAlpha> ().enabled = false;

    effects [0].SetActive (true);
    yield return new WaitForEndOfFrame ();
    yield return new WaitForEndOfFrame ();
    effects [0].SetActive (false);
    effects [1].SetActive (true);
    yield return new WaitForEndOfFrame ();
    yield return new WaitForEndOfFrame ();
    effects [1].SetActive (false);
    effects [2].SetActive (true);
    yield return new WaitForEndOfFrame ();
    yield return new WaitForEndOfFrame ();
    effects [2].SetActive (false);
    yield return new WaitForSeconds (0.1f);
    Destroy (gameObject);
  }
}

/*
 * Animates one UI Image particle out from its parent's origin. Init reads the editor-set position,
 * width and alpha as end values, then resets the Image to the origin with zero size and alpha.
 * After the same delay, three independent coroutines move it, grow it, and fade it in and back
 * out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IntroParticle : MonoBehaviour {

    private float delay;
    private float currentAlpha;
    [SerializeField]
    private Vector3 target_vector;
    private float positionDistance;
    private float size;

    [SerializeField]
    private Color color;
    private Image self;
    public void Init(float duration, float _delay) {
        target_vector = GetComponent<Image>().rectTransform.localPosition;
        GetComponent<Image>().rectTransform.localPosition = Vector3.zero;
        delay = _delay;
        self = GetComponent<Image>();
        // currentAlpha caps the fade-in; TweenAlpha stops raising alpha once alpha reaches this
        // value.
        currentAlpha = GetComponent<Image>().color.a;
        size = GetComponent<Image>().rectTransform.sizeDelta.x;
        self.color = new Color(color.r, color.g, color.b, 0.0f);
        self.rectTransform.sizeDelta = new Vector2(0.0f, 0.0f);

        StartCoroutine(TweenPosition());
        StartCoroutine(TweenScale());
        StartCoroutine(TweenAlpha());

    }

    private IEnumerator TweenPosition() {

        yield return new WaitForSeconds(delay);
        
        float timer = 0.0f;
        while(timer < 1.0f) {
            GetComponent<Image>().rectTransform.localPosition = Vector3.Lerp(Vector3.zero, target_vector, timer);
            // At rate 1.5 the move takes about 0.67 seconds.
            timer += Time.deltaTime * 1.5f;
            yield return null;
        }

        yield return null;
    }

    private IEnumerator TweenScale() {
        yield return new WaitForSeconds(delay);
        float timer = 0.0f;
        // Vector2.Lerp clamps timer at 1, so width reaches size after about one second and the
        // loop ends; a size of zero skips growth.
        while (self.rectTransform.sizeDelta.x < size) {
            self.rectTransform.sizeDelta = Vector2.Lerp(Vector2.zero, new Vector2(size, size), timer);
            timer += Time.deltaTime;
            yield return null;
        }

        yield return null;
    }

    private IEnumerator TweenAlpha() {
        yield return new WaitForSeconds(delay);
        float timer = 0.0f;

        while(self.color.a < currentAlpha) {
            self.color = new Color(color.r, color.g, color.b, Mathf.Lerp(0.0f, 1.0f, timer));
            timer += Time.deltaTime * 3.0f;
            yield return null;
        }

        timer = 0.0f;
        // The particle holds for a random 0.3 to 0.4 seconds. The fade-out then lerps down from
        // full alpha and clamps at zero, so it ends after about a third of a second.
        yield return new WaitForSeconds(Random.Range(0.3f, 0.4f));
        while (self.color.a > 0.0f) {
            self.color = new Color(color.r, color.g, color.b, Mathf.Lerp(1.0f, 0.0f, timer));
            timer += Time.deltaTime * 3.0f;
            yield return null;
        }

        yield return null;
    }

}

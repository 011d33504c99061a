/*
 * Plays a one-time intro. On the first LateUpdate it starts each child IntroParticle with a
 * staggered delay and runs LogoAnimation. LogoAnimation fades and widens the two sprite_x bars,
 * slides their parent left, and fades the text images in one by one while MovePosition drifts them
 * left. It then loads sceneName asynchronously. Most steps advance by a fixed amount per frame, so
 * their length depends on the frame rate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Logo : MonoBehaviour {

    [SerializeField]
    private string sceneName;

    /// <summary>
    /// Needs at least two entries; the parent of the first entry is the object slid left.
    /// </summary>
    [SerializeField]
    private RectTransform[] sprite_x;

    [SerializeField]
    private Image text_l, text_a, text_b, text_dot, text_letter;

    private bool flag = false;

    /// <summary>
    /// Supplies the RGB for every fade; each fade writes its own alpha, so this field's alpha is
    /// ignored.
    /// </summary>
    [SerializeField]
    private Color color;

    [SerializeField]
    private GameObject bgm;

    private void Awake() {
    }

    private void LateUpdate() {
        // The per-frame steps below assume about 60 frames per second.
        Application.targetFrameRate = 60;

        if (!flag) {
            flag = true;

            IntroParticle[] particles = GetComponentsInChildren<IntroParticle>();
            for (int i = 0; i < particles.Length; i++) {
                // Delays rise by 0.1 second from 1.5; for example, the fourth particle (i = 3)
                // starts at 1.8 seconds.
                particles[i].Init(1.0f, 0.1f * (i) + 1.5f);
            }
            StartCoroutine(LogoAnimation());
        }
    }

    private IEnumerator LogoAnimation() {
        yield return new WaitForSeconds(0.5f);
        // Music is enabled 0.5 seconds in, only if the shared Envirement flag is set; the bars
        // start fading at 3 seconds.
        if (Envirement.Instance.isBGM) {
            bgm.SetActive(true);
        }
        yield return new WaitForSeconds(2.5f);
        // Both bars take their next alpha from the first bar, so they fade together at 0.05 per
        // frame, about 20 frames from zero.
        while (sprite_x[0].GetComponent<Image>().color.a < 1.0f) {
            Color color_temp = sprite_x[0].GetComponent<Image>().color;
            sprite_x[0].GetComponent<Image>().color = new Color(color.r, color.g, color.b, color_temp.a + 0.05f);
            sprite_x[1].GetComponent<Image>().color = new Color(color.r, color.g, color.b, color_temp.a + 0.05f);
            yield return null;
        }

        float timer = 0.0f;
        // The width goes from its current size to 210 in about a quarter second. The loop ends
        // before timer hits 1, so the line after it sets the exact width.
        float w = sprite_x[0].rect.size.x;
        float h = sprite_x[0].rect.size.y;
        while (timer < 1.0f) {
            sprite_x[0].sizeDelta = Vector2.Lerp(new Vector2(w, h), new Vector2(210, h), timer);
            timer += Time.deltaTime * 4.0f;
            yield return null;
        }
        sprite_x[0].sizeDelta = new Vector2(210, h);

        w = sprite_x[1].rect.size.x;
        h = sprite_x[1].rect.size.y;
        timer = 0.0f;
        while (timer < 1.0f) {
            sprite_x[1].sizeDelta = Vector2.Lerp(new Vector2(w, h), new Vector2(210, h), timer);
            timer += Time.deltaTime * 4.0f;
            yield return null;
        }
        sprite_x[1].sizeDelta = new Vector2(210, h);



        // Moves 10 units per frame until x is at or below -110; starting from 0, that takes 11
        // frames.
        while (sprite_x[0].transform.parent.GetComponent<RectTransform>().localPosition.x > -110) {
            sprite_x[0].transform.parent.GetComponent<RectTransform>().localPosition += new Vector3(-10, 0, 0);
            yield return null;
        }

        StartCoroutine(MovePosition());

        // Runs alongside MovePosition. Each letter fades in at 0.1 per frame, about 10 frames,
        // with a 0.05 second gap before the next.
        while (text_l.color.a < 1.0f) {
            Color color_temp = text_l.color;
            text_l.color = new Color(color.r, color.g, color.b, color_temp.a + 0.1f);
            yield return null;
        }
        yield return new WaitForSeconds(0.05f);

        while (text_a.color.a < 1.0f) {
            Color color_temp = text_a.color;
            text_a.color = new Color(color.r, color.g, color.b, color_temp.a + 0.1f);
            yield return null;
        }
        yield return new WaitForSeconds(0.05f);

        while (text_b.color.a < 1.0f) {
            Color color_temp = text_b.color;
            text_b.color = new Color(color.r, color.g, color.b, color_temp.a + 0.1f);
            yield return null;
        }
        yield return new WaitForSeconds(0.05f);

        while (text_dot.color.a < 1.0f) {
            Color color_temp = text_dot.color;
            text_dot.color = new Color(color.r, color.g, color.b, color_temp.a + 0.1f);
            yield return null;
        }

        yield return new WaitForSeconds(0.5f);

        while (text_letter.color.a < 1.0f) {
            Color color_temp = text_letter.color;
            text_letter.color = new Color(color.r, color.g, color.b, color_temp.a + 0.1f);
            yield return null;
        }
        
        yield return new WaitForSeconds(1.5f);

        // The scene change starts 1.5 seconds after text_letter becomes opaque.
        SceneManager.LoadSceneAsync(sceneName);

    }

    private IEnumerator MovePosition() {
        // Start positions are captured once, so each image stops about 20 units left of where it
        // stood when the coroutine began.
        float x1 = text_l.GetComponent<RectTransform>().localPosition.x;
        float x2 = text_a.GetComponent<RectTransform>().localPosition.x;
        float x3 = text_b.GetComponent<RectTransform>().localPosition.x;
        float dot = text_dot.GetComponent<RectTransform>().localPosition.x;
        // Speeds differ per image (2, 1, 0.5 and 0.4 units per frame), so text_l finishes in 10
        // frames and text_dot in 50; the loop runs until the slowest image is done.
        while (text_l.GetComponent<RectTransform>().localPosition.x > x1 - 20 ||
            text_a.GetComponent<RectTransform>().localPosition.x > x2 - 20 ||
            text_b.GetComponent<RectTransform>().localPosition.x > x3 - 20 ||
            text_dot.GetComponent<RectTransform>().localPosition.x > dot - 20) {
            if (text_l.GetComponent<RectTransform>().localPosition.x > x1 - 20)
                text_l.GetComponent<RectTransform>().localPosition += new Vector3(-2, 0, 0);
            if (text_a.GetComponent<RectTransform>().localPosition.x > x2 - 20)
                text_a.GetComponent<RectTransform>().localPosition += new Vector3(-1, 0, 0);
            if (text_b.GetComponent<RectTransform>().localPosition.x > x3 - 20)
                text_b.GetComponent<RectTransform>().localPosition += new Vector3(-0.5f, 0, 0);
            if (text_dot.GetComponent<RectTransform>().localPosition.x > dot - 20)
                text_dot.GetComponent<RectTransform>().localPosition += new Vector3(-0.4f, 0, 0);

            yield return null;
        }

    }

}

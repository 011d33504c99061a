/*
 * Keeps a count clamped between 0 and a maximum, shows it as a fill gauge and a number, and pops a
 * floating +n or -n label for each change. init sets both values and turns display on; AddCount
 * changes only count and starts the label, so IsUpdate must be called to refresh the gauge and
 * number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AirWaterController : MonoBehaviour
{
    public UISprite sprite_gage;
    public UILabel spritecount;
    public UILabel labelEffect;

    private int max = 50;
    private int count = 50;
    /// <summary>
    /// False until init runs, so IsUpdate does nothing before then.
    /// </summary>
    private bool isplay;

	void Start ()
    {
        
    }
	
    public void IsUpdate()
    {
        if (isplay == true)
        {
            if (sprite_gage != null)
                sprite_gage.fillAmount = (float)count / (float)max;

            spritecount.text = count.ToString();
        }
    }

    public void init(int m, int s)
    {
        max = m;
        count = s;
        spritecount.text = count.ToString();
        isplay = true;
    }

    public void AddCount(int n)
    {
        // E.g. count 45, max 50 and n 10 give 50, yet the label still shows +10.
        count = Mathf.Clamp(count + n, 0, max);
        StartEff(n);
    }

    public void StartEff(int num)
    {
        GameObject go_eff = (GameObject)GameObject.Instantiate(labelEffect.gameObject);
        go_eff.transform.parent = labelEffect.transform.parent;
        go_eff.transform.localPosition = Vector3.zero;
        go_eff.transform.localScale = Vector3.one;
        go_eff.SetActive(true);

        string s = num.ToString();
        string t = "+";
        // Negative numbers already carry a minus sign; zero shows as +0.
        if (num < 0)
            t = string.Empty;

        go_eff.GetComponent<UILabel>().text = t + s;

        TweenPosition pos = go_eff.GetComponent<TweenPosition>();
        TweenAlpha alpha = go_eff.GetComponent<TweenAlpha>();

        pos.from = new Vector3(0, 0, 0);
        pos.to = new Vector3(0, 60, 0);
        pos.duration = 3f;

        alpha.from = 1f;
        alpha.to = 0f;
        alpha.duration = 3f;

        pos.ResetToBeginning();
        pos.PlayForward();

        alpha.ResetToBeginning();
        alpha.PlayForward();

        StartCoroutine(EffEnable(go_eff));
    }

    IEnumerator EffEnable(GameObject go)
    {
        // Matches the 3-second tweens, so the copy is removed once it has faded.
        yield return new WaitForSeconds(3f);

        Destroy(go);
    }
}

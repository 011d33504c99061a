/*
 * Shows the player's mileage and animates each change. Init reads the stored value once, with no
 * effect. From then on, Update compares it with the stored value each frame. On a difference it
 * saves the signed change and runs a two-stage tween on a pop-up label. StartMileagePlusEff moves
 * the label up while fading it in, then EndGemPlusEff moves it further up while fading it out, and
 * GemPlusEffEnable hides it. Each stage starts the next through the tween's onFinished callback,
 * which is found by method name.
 */
using UnityEngine;

public class MileageInfo : MonoBehaviour
{
    [SerializeField]
    private UILabel count;
    [SerializeField]
    private GameObject gemplusefflabel;

    private int mileagecount;
    private int mileagePlus;

    public bool isResize = true;

    public void Init()
    {
        mileagecount = Envirement.Instance.playerInfo.mileage;
        count.text = mileagecount.ToString();
    }

    void Update()
    {
        count.text = mileagecount.ToString();
        if(isResize)
        {
            // Shrinks the text for values of four digits or more; 999 stays at full size and 1000
            // is drawn at 0.8.
            if(mileagecount < 1000) {count.transform.localScale = Vector3.one;}
            else {count.transform.localScale = Vector3.one * 0.8f;}
        }

        if(Envirement.Instance.playerInfo.mileage != mileagecount)
        {
            // The change is worked out before the value is updated; shown 50 and stored 80 gives
            // +30.
            mileagePlus = Envirement.Instance.playerInfo.mileage - mileagecount;
            mileagecount = Envirement.Instance.playerInfo.mileage;

            StartMileagePlusEff();
        }
    }

    public void StartMileagePlusEff()
    {
        gemplusefflabel.SetActive(true);

        string minus = mileagePlus.ToString();
        string plus="+";

        // Negative numbers already carry their minus sign from ToString, so -20 shows as "-20". A
        // positive change shows as "+30".
        if(mileagePlus < 0)
        {
            plus = string.Empty;
        }

        gemplusefflabel.GetComponent<UILabel>().text = plus + minus;

        TweenPosition tp = gemplusefflabel.GetComponent<TweenPosition>();
        TweenAlpha ta = gemplusefflabel.GetComponent<TweenAlpha>();

        tp.from = new Vector3(0f,-20f,0f);
        tp.to = new Vector3(0f,0f,0f);
        tp.duration = 2f;
        ta.from = 0f;
        ta.to = 1f;
        ta.duration = 2f;

        tp.ResetToBeginning();
        tp.PlayForward();
        ta.ResetToBeginning();
        ta.PlayForward();

        // Clears the callbacks before adding one, so repeated effects do not pile up callbacks.
        // The callback is found by the method name string, so renaming EndGemPlusEff breaks the
        // chain.
        tp.onFinished.Clear();
        tp.onFinished.Add(new EventDelegate(this, "EndGemPlusEff"));
    }

    public void EndGemPlusEff()
    {
        TweenPosition tp = gemplusefflabel.GetComponent<TweenPosition>();
        TweenAlpha ta = gemplusefflabel.GetComponent<TweenAlpha>();

        tp.from = new Vector3(0f,0f,0f);
        tp.to = new Vector3(0f,20f,0f);
        tp.duration = 2f;
        ta.from = 1f;
        ta.to = 0f;
        ta.duration = 2f;

        tp.ResetToBeginning();
        tp.PlayForward();
        ta.ResetToBeginning();
        ta.PlayForward();

        tp.onFinished.Clear();
        tp.onFinished.Add(new EventDelegate(this, "GemPlusEffEnable"));
    }

    public void GemPlusEffEnable()
    {
        // Last stage of the chain: it hides the label until the next change.
        gemplusefflabel.SetActive(false);
    }
}

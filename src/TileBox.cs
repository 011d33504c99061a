/*
 * Flower event tile that, when started, becomes dynamic so physics moves it, scales from its
 * current size, and destroys itself when the tween ends. Init must run first, because EventStart
 * uses ts.
 */
using UnityEngine;

public class TileBox : FlowerEventObject
{
    public override void Init()
    {
        ts = GetComponent<TweenScale>();
        body = GetComponent<Rigidbody2D>();
    }
    public override void EventStart()
    {
        if (body != null)
        {
            body.isKinematic = false;
        }
        ts.from = transform.localScale;
        ts.ResetToBeginning();
        ts.PlayForward();
        ts.AddOnFinished(new EventDelegate(this, "TweenFinished"));
    }
    public void TweenFinished()
    {
        Destroy(this.gameObject);
    }
}

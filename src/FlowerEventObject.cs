/*
 * Base for objects a flower sets off; Init and EventStart do nothing here.
 */
using UnityEngine;

public class FlowerEventObject : MonoBehaviour
{
    protected Rigidbody2D body;
    protected TweenScale ts;
    public virtual void Init()
    {

    }
    public virtual void EventStart()
    {

    }
}

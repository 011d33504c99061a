/*
 * A water pickup for the tutorial. While the balloon overlaps it and is not dead, held or frozen,
 * TriggerEvent asks the controller to add waterCount water. On success it hides the sprites, plays
 * the pickup tween, particles and sounds, and destroys itself when the alpha tween finishes.
 * Otherwise it shakes and clears istrigger, so the next overlap check tries again.
 */
using UnityEngine;
using System.Collections;

public class TutorialWaterItem : MonoBehaviour
{
    public string itemname;
    public int waterCount = 1;

    public GameObject effobj;
    public GameObject ptc;
    public AudioClip clip;

    protected TutorialController gamecore;
    protected bool istrigger;
    protected bool isMagnet;

    public SpriteRenderer[] sprites;

    private bool isShake;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    /// <summary>
    /// OnTriggerStay2D, unlike an enter event, lets a balloon that stays on the item retry after a
    /// failed pickup.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_HOLD || gamecore.balloon._state == BalloonController.BalloonState.STATE_FROZEN)
        {
            return;
        }

        if (col.tag.Equals("balloon") && istrigger == false )
        {
            istrigger = true;
            TriggerEvent();
        }
    }
    public void Init()
    {
        itemname = "Water";
        istrigger = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<TutorialController>();
    }

    public void TriggerEvent()
    {
        if (gamecore.GetWater(waterCount))
        {
            effobj.SetActive(true);

            // Finished is added to the alpha tween's finish callbacks, and Finished destroys this
            // object.
            effobj.GetComponent<TweenAlpha>().AddOnFinished(new EventDelegate(this, "Finished"));
            TweenPosition tp = effobj.GetComponent<TweenPosition>();
            tp.ResetToBeginning();
            tp.PlayForward();
            
            for(int i = 0; i < sprites.Length; ++i )
            {
                sprites[i].enabled = false;
            }

            ptc.SetActive(true);

            // isVoice picks the voice line: 0 and 1 play different ones, and any other value plays
            // no voice.
            if( Envirement.Instance.isVoice == 0 )
                gamecore.PlaySFX(SFXController.SFXTYPE.VOICE_GETWATER, false, false);
            else if( Envirement.Instance.isVoice == 1 )
                gamecore.PlaySFX(SFXController.SFXTYPE.VOICE2_GETWATER, false, false);

            gamecore.PlaySFX(clip, false, true);
        }
        else
        {
            FullWater();
            istrigger = false;
        }
    }

    public void FullWater()
    {
        if (isShake == false)
        {
            StartCoroutine("ShakeWater");
        }
    }

    IEnumerator ShakeWater()
    {
        // isShake blocks overlapping shakes, so ovec is never read partway through a shake.
        isShake = true;
        float power = 0f;
        Vector3 vec;
        Vector3 ovec = transform.localPosition;

        power = 0.05f;
        vec = Vector3.right;

        // Ten steps of about 0.016 s alternate right and left. The offset starts at 0.05 and
        // shrinks by 0.9 each step, down to about 0.019 on the last one, before the position is
        // restored.
        for (int i = 0; i < 10; ++i)
        {
            transform.localPosition = ovec + vec * power;
            vec = -vec;
            power *= 0.9f;
            yield return new WaitForSeconds(0.016f);
        }
        
        transform.localPosition = ovec;
        isShake = false;
    }

    public void Finished()
    {
        Destroy(gameObject);
    }
}

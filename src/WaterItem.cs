/*
 * Water drop pickup. On balloon contact it asks GameController to add waterCount, and on success
 * it shows a collect effect, hides its sprites, plays voice and sound, and deactivates when the
 * effect's alpha tween finishes. When GameController refuses, it shakes instead and unlocks itself
 * so it can be collected later. Update runs its Animation only near the main camera.
 */
using UnityEngine;
using System.Collections;

public class WaterItem : ItemController
{
    public GameObject effobj;
    public AudioClip clip;
    public SpriteRenderer[] sprites;
    private Animation _ani;
    private bool isShake = false;
    private Transform camTrans;
    private Transform objectTrans;
    public int waterCount = 1;
	void Start ()
    {
        Init();
	}
    void Update()
    {
        // 물방울 애니메이션 최적화를 위해 카메라 주위에 일정거리 멀어지면 애니메이션을 야에 종료한다.
        if ((camTrans.position.x - objectTrans.position.x) * (camTrans.position.x - objectTrans.position.x) < 144.0f)
        {
            if ((camTrans.position.y - objectTrans.position.y) * (camTrans.position.y - objectTrans.position.y) < 144.0f)
            {
                _ani.enabled = true;
            }
            else
            {
                _ani.enabled = false;
            }
        }
        else
        {
            _ani.enabled = false;
        }
    }
    void OnTriggerStay2D(Collider2D col)
    {
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH
            || gamecore.balloon._state == BalloonController.BalloonState.STATE_HOLD
            || gamecore.balloon._state == BalloonController.BalloonState.STATE_FROZEN)
        {
            return;
        }
        if (col.tag.Equals("balloon")&&!istrigger)
        {
            istrigger = true;
            TriggerEvent();
        }
    }
    public override void Init()
    {
        itemname = "Water";
        istrigger = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        _ani = GetComponent<Animation>();
        objectTrans = transform;
        camTrans = Camera.main.transform;
    }
    public override void TriggerEvent()
    {
        if (gamecore.GetWater(waterCount))
        {
            effobj.SetActive(true);
            effobj.GetComponent<TweenAlpha>().AddOnFinished(new EventDelegate(this, "Finished"));
            TweenPosition tp = effobj.GetComponent<TweenPosition>();
            tp.ResetToBeginning();
            tp.PlayForward();
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i].enabled = false;
            }
            // isVoice 0 and 1 select one of two voice clips, and any other value plays no voice.
            if (Envirement.Instance.isVoice == 0)
            {
                gamecore.PlaySFX(SFXController.SFXTYPE.VOICE_GETWATER, false, false);
            }
            else if (Envirement.Instance.isVoice == 1)
            {
                gamecore.PlaySFX(SFXController.SFXTYPE.VOICE2_GETWATER, false, false);
            }
            gamecore.PlaySFX(clip, false, true);
        }
        else
        {
            FullWater();
            // Clearing the lock lets OnTriggerStay2D try again next frame while the balloon stays
            // on the drop, and isShake keeps a running shake from being restarted.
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
        isShake = true;
        float power = 0;
        Vector3 vec = Vector3.right;
        Vector3 ovec = transform.localPosition;
        power = 0.05f;
        // The shake moves the drop by 0.05, -0.04, 0.032, -0.0256 and 0.02048 over five frames,
        // then returns it to its starting position.
        for (int i = 0; i < 5; i++)
        {
            transform.localPosition = ovec + vec * power;
            vec = -vec;
            power *= 0.8f;
            yield return new WaitForEndOfFrame();
        }
        transform.localPosition = ovec;
        isShake = false;
    }
    public void Finished()
    {
        gameObject.SetActive(false);
    }
}

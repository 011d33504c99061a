/*
 * A tutorial flower that the balloon clears by touching it while carrying at least needWater
 * water. Init finds the tutorial controller, writes needWater on the word sign, resets the linked
 * TileBox objects and loads a hidden glitter template. On contact, OnTriggerEnter2D either clears
 * the flower or pops the word sign open. Clearing spends water through the controller, plays
 * sounds and effects, may spawn a rising air object, and starts the TileBox events one after
 * another. Update closes the sign after three seconds and keeps a visible glitter copy alive until
 * the flower is cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialFlowerObject : MonoBehaviour
{
    [SerializeField]
    private GameObject word;

    [SerializeField]
    private Animation effect;
    private Animation ani;

    [SerializeField]
    private string successAniName;

    [SerializeField]
    private TweenScale wordRScale;

    [SerializeField]
    private GameObject airObject;

    [SerializeField]
    private AudioClip clearsound;
    [SerializeField]
    private AudioClip textsound;

    [SerializeField]
    private GameObject effect_glow;
    [SerializeField]
    private GameObject effect_sona;

    public TriggerCheck sound_trigger;

    private TutorialController gamecore;

    /// <summary>
    /// Water needed to clear. It is also the number shown on the word sign and, clamped to 2..5,
    /// picks the glitter resource.
    /// </summary>
    public int needWater;
    public bool isClear;

    private bool isWordEvent;

    [SerializeField]
    private List<FlowerEventObject> list_eventObjs;

    private float timer;

    /// <summary>
    /// Set from SprinkleWater's return in ClearSuccess and decides whether the air object is
    /// spawned.
    /// </summary>
    private bool createAir = true;

    /// <summary>
    /// effect_particle is an inactive template parented to this flower; ep_dummy is the active copy
    /// that Update makes from it.
    /// </summary>
    private GameObject effect_particle;
    private GameObject ep_dummy;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        if (isWordEvent)
        {
            timer += Time.deltaTime;

            // WordOpen resets timer to zero, so the sign stays open for three seconds before its
            // scale tween runs in reverse.
            if( timer > 3.0f )
            {
                isWordEvent = false;
                wordRScale.PlayReverse();
            }
        }

        // A destroyed copy compares equal to null in Unity, so if ep_dummy is destroyed the next
        // frame builds a new one, until isClear is set.
        if (isClear == false && effect_particle != null && ep_dummy == null)
        {
            ep_dummy = (GameObject)Instantiate(effect_particle);
            ep_dummy.transform.parent = effect_particle.transform.parent;
            ep_dummy.transform.localScale = effect_particle.transform.localScale;
            ep_dummy.transform.localPosition = effect_particle.transform.localPosition;

            ep_dummy.SetActive(true);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Touches are ignored once the flower is cleared, or while the balloon is in its damage or
        // death state.
        if (isClear == true || gamecore.balloon._state == BalloonController.BalloonState.STATE_DAMAGE || gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
        {
            return;
        }
        
        if (col.tag.Equals("balloon"))
        {
            if( gamecore.water >= needWater )
            {
                ClearSuccess();
            }
            else
            {
                WordOpen();
            }
        }
    }

    public void Init()
    {
        isClear = false;
        isWordEvent = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<TutorialController>();

        ani = GetComponent<Animation>();
        ani.Stop();
        effect.gameObject.SetActive(false);

        word.GetComponent<SpriteCount>().count = needWater.ToString();
        word.GetComponent<SpriteCount>().Init();

        for(int i = 0; i < list_eventObjs.Count; ++i )
        {
            if( list_eventObjs[i] is TileBox )
            {
                TileBox TB = list_eventObjs[i] as TileBox;

                TB.Init();
            }
        }

        // The clamp keeps the suffix between 02 and 05: needWater 1 loads gitter_flower_02, 3
        // loads gitter_flower_03, and 7 loads gitter_flower_05.
        effect_particle = (GameObject)Instantiate(Resources.Load(string.Format("Game/Effectes/gitter_flower_0{0}", Mathf.Clamp(needWater, 2, 5))) as GameObject);

        if(effect_particle != null )
        {
            effect_particle.transform.parent = transform;
            effect_particle.transform.localScale = Vector3.one;
            effect_particle.transform.localPosition = Vector3.zero;

            effect_particle.SetActive(false);
        }
    }

    void WordOpen()
    {
        // A second touch while the sign is open does not restart its three-second timer.
        if (isWordEvent == true)
            return;

        isWordEvent = true;
        timer = 0.0f;

        gamecore.PlaySFX(textsound, false, true);

        wordRScale.PlayForward();
    }

    void ClearSuccess()
    {
        effect_sona.SetActive(false);
        effect_glow.SetActive(false);

        ani.Play();

        // If the sign is open, it snaps back to its starting scale instead of animating closed,
        // and Update stops counting.
        if( isWordEvent == true )
        {
            isWordEvent = false;
            wordRScale.ResetToBeginning();
        }

        // Setting isClear before the water call blocks further triggers and stops Update from
        // making new glitter copies.
        isClear = true;

        createAir = gamecore.SprinkleWater(needWater);

        gamecore.PlaySFX(clearsound, false, true);
        gamecore.SetFlowerEffect(transform.position);

        if (createAir)
        {
            GameObject air = Instantiate(airObject, transform.position, Quaternion.identity) as GameObject;

            TweenPosition tp = air.GetComponent<TweenPosition>();
            if (tp != null)
            {
                tp.from = transform.position;
                // The air object rises 3.5 world units straight up from the flower.
                tp.to = transform.position + (Vector3.up * 3.5f);
                tp.PlayForward();
            }

            TweenScale ts = air.GetComponent<TweenScale>();
            if (ts != null)
            {
                ts.ResetToBeginning();
                ts.PlayForward();
            }
        }

        effect.gameObject.SetActive(true);

        StartCoroutine("EventStarting");
    }

    /// <summary>
    /// The 0.1 s wait also runs after entries that are not TileBox, so every list entry takes a
    /// slot in the timing.
    /// </summary>
    IEnumerator EventStarting()
    {
        for(int i = 0; i < list_eventObjs.Count; ++i )
        {
            if( list_eventObjs[i] is TileBox )
            {
                TileBox t = list_eventObjs[i] as TileBox;
                t.EventStart();
            }

            yield return new WaitForSeconds(0.1f);
        }
    }
}

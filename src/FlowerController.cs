/*
 * Runs a flower that the balloon waters. On contact it either shows the required water count for
 * about three seconds or, when the player holds enough water, plays the clear animation, spends
 * the water, may release an air object, and starts its TileBox event objects one after another.
 * Init must run before any contact, because OnTriggerEnter2D reads gamecore, and Init also builds
 * the count label, the particle template and the hidden air clone. Update closes the count popup
 * when its timer runs out and keeps a live copy of the particle while the flower is not cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FlowerController : MonoBehaviour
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
    private GameObject cloneAir;

    [SerializeField]
    private AudioClip clearsound;

    [SerializeField]
    private AudioClip textsound;
    
    [SerializeField]
    private GameObject effect_glow;
    
    [SerializeField]
    private GameObject effect_sona;
    
    public TriggerCheck sound_trigger;

    GameController gamecore;

    public int needWater;
    public bool isClear = false;
    private bool isWordEvent = false;

    [SerializeField]
    private List<FlowerEventObject> list_eventObjs;

    float timer = 0;
    bool createAir = true;

    GameObject effect_particle;
    GameObject ep_dummy;

    void Start()
    {
        Init();
    }
    void Update()
    {
        if (isWordEvent)
        {
            // WordOpen resets the timer, so the popup scales back a little over three seconds
            // after it opened.
            timer += Time.deltaTime;
            if (timer > 3.0f)
            {
                isWordEvent = false;
                wordRScale.PlayReverse();
            }
        }

        // The particle made in Init stays inactive as a template. Whenever no copy exists, such as
        // on the first frame or after the copy is destroyed, a new one is made with the template's
        // parent, scale and position, but only while the flower is uncleared.
        if (!isClear && effect_particle != null && ep_dummy == null)
        {
            ep_dummy = GameObject.Instantiate(effect_particle);
            ep_dummy.transform.parent = effect_particle.transform.parent;
            ep_dummy.transform.localScale = effect_particle.transform.localScale;
            ep_dummy.transform.localPosition = effect_particle.transform.localPosition;
            ep_dummy.SetActive(true);
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        // Contacts are ignored once the flower is cleared, and also while the balloon is damaged,
        // dead or has isOil set.
        if (isClear || gamecore.balloon._state == BalloonController.BalloonState.STATE_DAMAGE
            || gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon.isOil)
        {
            return;
        }
         // With less water than needWater the count popup opens; with needWater or more the flower
         // clears. For example, with needWater 3, water 3 clears and water 2 shows the popup.
         if (col.tag.Equals("balloon"))
        {
            // 비어있는것
            if (gamecore.water < needWater)
            {
                WordOpen();
            }
            else
            {
                ClearSuccess();
            }
        }
    }
    public void Init()
    {
        isClear = false;
        isWordEvent = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        ani = GetComponent<Animation>();
        ani.Stop();

        effect.gameObject.SetActive(false);
        // The popup label shows needWater as its text.
        word.GetComponent<SpriteCount>().count = needWater.ToString();
        word.GetComponent<SpriteCount>().Init();

        // Only TileBox entries are initialised here; other FlowerEventObject types in the list are
        // skipped, and EventStarting skips them too.
        for (int i = 0; i < list_eventObjs.Count; i++)
        {
            if (list_eventObjs[i] is TileBox)
            {
                TileBox obj = list_eventObjs[i] as TileBox;
                obj.Init();
            }
        }

        // Clamp picks the prefab suffix from 2 to 5: needWater 1 loads gitter_flower_02 and
        // needWater 7 loads gitter_flower_05.
        effect_particle = Object.Instantiate(Resources.Load(string.Format("Game/Effectes/gitter_flower_0{0}",Mathf.Clamp(needWater, 2, 5)))as GameObject);
        if (effect_particle != null)
        {
            effect_particle.transform.parent = this.transform;
            effect_particle.transform.localScale = Vector3.one;
            effect_particle.transform.localPosition = Vector3.zero;
            effect_particle.SetActive(false);
        }
        // The air clone is placed at the flower's position and kept hidden until ClearSuccess.
        cloneAir = Instantiate(airObject , transform.position ,Quaternion.identity) as GameObject;
        cloneAir.SetActive(false);
    }

    void WordOpen()
    {
        // Repeated contacts while the popup is open return here, so the timer is not restarted.
        if (isWordEvent)
        {
            return;
        }
        isWordEvent = true;
        timer = 0;
        gamecore.PlaySFX(textsound, false, true);
        wordRScale.PlayForward();
    }
    void ClearSuccess()
    {
        effect_sona.SetActive(false);
        effect_glow.SetActive(false);
        ani.Play();

        // An open popup is snapped back to its start instead of scaling back over time.
        if (isWordEvent)
        {
            isWordEvent = false;
            wordRScale.ResetToBeginning();
        }

        isClear = true;
        // The boolean returned by SprinkleWater decides whether the air clone is released.
        createAir = gamecore.SprinkleWater(needWater);
        gamecore.PlaySFX(clearsound, false, true);
        gamecore.SetFlowerEffect(transform.position);
        if (createAir)
        {
            cloneAir.SetActive(true);
            TweenPosition tp = cloneAir.GetComponent<TweenPosition>();
            if (tp != null)
            {
                tp.from = transform.position;
                // The air rises 3.5 units above the flower.
                tp.to = transform.position + Vector3.up * 3.5f;
                tp.PlayForward();
            }
            TweenScale ts = cloneAir.GetComponent<TweenScale>();
            if (ts!= null)
            {
                ts.ResetToBeginning();
                ts.PlayForward();
            }
        }
        effect.gameObject.SetActive(true);
                
        StartCoroutine("EventStarting");
    }
    IEnumerator EventStarting()
    {
        // Each TileBox starts 0.1 s after the one before it, and entries that are not TileBox
        // still add a 0.1 s wait.
        for (int i = 0; i < list_eventObjs.Count; i++)
        {
            if (list_eventObjs[i] is TileBox)
            {
                TileBox obj = list_eventObjs[i] as TileBox;
                obj.EventStart();
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}

/*
 * An octopus that, on first contact with the balloon, fires its Attack animator trigger and then
 * plays its particle once aniTimer has reached 1. Init also initialises the attached DamageObject.
 */
using UnityEngine;

public class SmallOctopusObject : ObjectController {

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private DamageObject damage;

    [SerializeField]
    private ParticleSystem particle;

    [SerializeField]
    private float aniTimer;

    private bool isShot;

    #region ObjectController 함수
    /// <summary>
    /// 초기화
    /// </summary>
    public override void Init()
    {
        objectName = "SmallOctopus";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        damage.Init();
    }

    private void Update()
    {
        if (isTimeStop)
            return;

        // aniTimer is reset to 0 on contact but never advanced in this class, so the particle
        // waits until it reaches 1 or more. isShot limits the particle to one play per attack.
        if(isDamage)
        {
            if (!isShot)
            {
                if(aniTimer >= 1.0f)
                {
                    particle.time = 0.0f;
                    particle.Play();
                    isShot = true;
                }
            }
        }

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag.Equals("balloon"))
        {
            // Nothing here clears isDamage, so every entry after the first attack is ignored.
            if (!isTimeStop && !isDamage)
            {
                isDamage = true;
                isShot = false;
                aniTimer = 0;
                animator.SetTrigger("Attack");
            }
        }
    }

    /// <summary>
    /// 타임 스톱을 정지되거나 풀리는 시점을 받음
    /// </summary>
    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            animator.speed = 0.0f;
            particle.playbackSpeed = 0;
        }
        else
        {
            animator.speed = 1.0f;
            particle.playbackSpeed = 1;
        }
    }
    #endregion

}

/*
 * Plays its Animation on Init and tints every sprite with color at full alpha. Update flags
 * isDamage once the animation is seen playing, then destroys the object when that flag is set and
 * playback has ended. Touching the player balloon reports damage at this position, or death when
 * isDeath is set. A time stop disables the Animation component, which pauses both playback and the
 * destroy check.
 */
using UnityEngine;

public class BalloonFireWorkObject : ObjectController
{

    [SerializeField]
    private new Animation animation;

    [SerializeField]
    private bool isDeath;

    [SerializeField]
    private SpriteRenderer[] sprites;

    public Color color;

    public override void Init()
    {
        objectName = "FireWork";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        animation.Play();
        for (int i = 0; i < sprites.Length; i++)
        {
            // Alpha is forced to 1 whatever color.a holds.
            sprites[i].color = new Color(color.r, color.g, color.b, 1f);
        }
    }

    void Update()
    {
        if (!isTimeStop)
        {
            // The flag is set only after playback is observed, so an animation that has not
            // started yet does not destroy the object on the first frame.
            if (animation.isPlaying)
            {
                isDamage = true;
            }

            if (isDamage && !animation.isPlaying)
            {
                Destroy(gameObject);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag.Equals("balloon"))
        {
            if (!isDeath)
                gamecore.DamageEvent(transform.position);
            else
                gamecore.DeathEvent(Vector3.zero);
        }
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            animation.enabled = false;
        }
        else
        {
            animation.enabled = true;
        }
    }
}

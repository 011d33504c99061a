/*
 * Opens a box when the balloon enters its trigger, closes it after five seconds and re-arms it two
 * seconds later; time stop pauses both countdowns and the animator.
 */
using UnityEngine;
using System.Collections;

public class DamageBoxObject : ObjectController {

	[SerializeField] private Animator animator;
	
	public override void Init()
	{
		objectName = "DamageBox";
		isDamage = false;
		isTimeStop = false;
		
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		// The animator stays frozen until the first hit.
		animator.speed = 0;
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag.Equals("balloon") && !isTimeStop && !isDamage)
		{
			isDamage = true;
			animator.speed = 1;
			animator.Play("damageBox_open");

            StartCoroutine("CloseBox");
		}
	}

    IEnumerator CloseBox()
    {
        bool b = true;
        float t = 0;

        while (b)
        {
            if (!isTimeStop)
                t += Time.deltaTime;

            // Only unpaused time counts, so a time stop lengthens the open period.
            if (t > 5f)
                b = false;

            yield return new WaitForEndOfFrame();
        }

        animator.SetTrigger("Close");

        b = true;
        t = 0;

        while (b)
        {
            if (!isTimeStop)
                t += Time.deltaTime;

            if (t > 2f)
                b = false;

            yield return new WaitForEndOfFrame();
        }

        isDamage = false;
    }
	
	
	public override void TimeStop(bool b)
	{
		isTimeStop = b;

		// Only an opened box unfreezes on resume; an untriggered one keeps its animator at speed
		// 0.
		if(isDamage)
		{
			if(b)
				animator.speed = 0;
			else
				animator.speed = 1;
		}
	}
}

/*
 * Base for collectable items that holds the GameController link, a pickup lock flag and the magnet
 * pull. Magnetic starts a coroutine that moves the item toward the balloon at 7 units per second
 * and skips movement while the game is paused.
 */
using UnityEngine;
using System.Collections;

public class ItemController : MonoBehaviour {
    public string itemname;
    protected GameController gamecore;
    protected bool istrigger;
    protected bool isMagnet = false;
    public virtual void Init()
    {
    }
    public virtual void TriggerEvent()
    {

    }
    public void Magnetic()
    {
        if (gamecore == null)
        {
            return;
        }
        // Air and Water items are pulled only when GameController allows it for that object, while
        // any other itemname is always pulled.
        if (isMagnet == false)
        {
            // 해당 아이템에 따른 넌매그네틱 아이템 체크 //
            if (itemname.Equals("Air") && gamecore.IsMagnetAir(this.gameObject))
            {
                StartCoroutine("MagneticEvent");
            }
            else if (itemname.Equals("Water") && gamecore.IsMagnetWater(this.gameObject))
            {
                StartCoroutine("MagneticEvent");
            }
            else if (!itemname.Equals("Air") && !itemname.Equals("Water"))
            {
                StartCoroutine("MagneticEvent");
            }
        }
        
        
    }
    public IEnumerator MagneticEvent()
    {
        isMagnet = true;
        // Nothing in this loop clears isMagnet, so the pull repeats every frame for as long as the
        // coroutine runs.
        while (isMagnet)
        {
            if (!gamecore.isPause)
            {
                Vector3 vec = gamecore.balloon.transform.position - transform.position;
                vec.Normalize();
                transform.position += vec * 7.0f * Time.deltaTime;
            }
            yield return new WaitForEndOfFrame();
        }
    }
}

/*
 * Init activates the overlay and resets the countdown, Update adds each frame's time until it
 * reaches the limit and then calls Close, and a limit of zero or less turns the timeout off.
 */
using UnityEngine;

public class IndicatorController : MonoBehaviour
{
    [SerializeField] UISprite background;

    float timer = 0;
    float maxtimer = 0;
    public void Init(bool isBG = true, float t = 10f)
    {
        this.gameObject.SetActive (true);
        background.gameObject.SetActive(isBG);
        timer = 0;
        maxtimer = t;
    }
    public void Close()
    {
        this.gameObject.SetActive (false);
    }
    void Update()
    {
        if (this.maxtimer > 0)
        {
            this.timer += Time.deltaTime;
            if (this.timer >= this.maxtimer)
            {
                this.Close();
                // Zeroing the limit stops the count until Init is called again.
                this.maxtimer = 0;
                this.timer = 0;
            }
        }
    }
}

/*
 * Heart display that polls playerInfo instead of being told about changes. Update re-runs Init
 * every half second of real time, which time scale does not affect, so the count and the refill
 * countdown keep moving while the game is paused. The countdown hides at MAX_HEART. HeartStoreOpen
 * spawns the heart store under HeartController's heartstore_parent unless the heart store already
 * has focus.
 */
using UnityEngine;
using System;

// Heart count and refill timer shown on the menus and stores; opens the heart store.
public class HeartInfo : MonoBehaviour
{
    [SerializeField]
    private UILabel count;
    [SerializeField]
    private UILabel timer;

    private int heartcount;
    private float checkTime;

    public void Init()
    {
        heartcount = Envirement.Instance.playerInfo.heart;
        count.text = heartcount.ToString();
        SetTimer();
    }

    void Update()
    {
        if (Time.realtimeSinceStartup - checkTime >= 0.5f)
        {
            checkTime = Time.realtimeSinceStartup;
            Init();
        }
    }

    // time left until the next heart (mm:ss), hidden while hearts are full
    private void SetTimer()
    {
        if (heartcount >= HeartController.MAX_HEART)
        {
            if (timer.gameObject.activeSelf)
                timer.gameObject.SetActive(false);
            return;
        }

        if (!timer.gameObject.activeSelf)
            timer.gameObject.SetActive(true);

        double left = (Envirement.Instance.playerInfo.heartTimer.AddMinutes(HeartController.CHARGE_MINUTES) - DateTime.Now).TotalSeconds;
        // Clamped to 0..1200 seconds and rounded up. For example, with heartTimer at 12:00:00 and
        // now at 12:05:30.2, left is 869.8, which becomes 870, and the label reads 14:30.
        int sec = (int)Math.Ceiling(Math.Max(0.0, Math.Min(left, HeartController.CHARGE_MINUTES * 60.0)));
        timer.text = string.Format("{0:00}:{1:00}", sec / 60, sec % 60);
    }

    public void HeartStoreOpen()
    {
        if (Envirement.Instance.isFocus == Envirement.Focus.HEART_STORE)
            return;

        GameObject store = Instantiate(Resources.Load("Game/UI/HeartStore", typeof(GameObject))) as GameObject;
        store.transform.parent = GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().heartstore_parent.transform;
        store.transform.localScale = Vector3.one;
    }
}

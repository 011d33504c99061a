/*
 * An item button in the game: Init reads how many of item the player owns and destroys the button
 * if none. A click is ignored during cooldown, before the game starts, or while the balloon is
 * dead, cleared, held, frozen or damaged. Otherwise it plays clip, applies the item through
 * GameController with slotIndex, registers the slot with hud.SetItemDelay and destroys itself.
 */
using UnityEngine;

public class GameItem : MonoBehaviour
{
    public int slotIndex;
    public AudioClip clip;

	public Envirement.ItemInfo item;
	public UISprite sprite_icon;
	public UISprite sprite_Gage;

	GameController core;

    int count;
    bool isdelay;

	float timer;
	float delay = 10.0f;

	// Use this for initialization
	public void Init()
	{
		core = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		count = Envirement.Instance.playerInfo.GetItemCount(item);

		// 선택 범선에 나타난 아이템 개수가 0개일 경우 선택해도 소용 없으니 파괴
		if (count <= 0)
			Destroy(this.gameObject);
	}

	// 딜레이 타이머가 끝났을 때
	public void EndDelay()
	{
		isdelay = false;
		sprite_icon.alpha = 1;
		sprite_Gage.fillAmount = 1;
	}

	// 아이템 사용 시 딜레이 게이지 표시기
	public void SetTimer(float t)
	{
		isdelay = true;
		timer = t;
		sprite_Gage.fillAmount = timer / delay;
		// Fill is timer over delay and alpha runs from 0.5 to 1, e.g. timer 5 with delay 10 gives
		// fill 0.5 and alpha 0.75.
		sprite_icon.alpha = 0.5f + ((timer / delay) * 0.5f);
	}

	public void OnClicked()
	{

		// 아이템이 뭔가 문제가 있을때 실행 종료
		if (isdelay || count <= 0)
			return;
		if (!core.isStart)
			return;
		if (core.balloon._state == BalloonController.BalloonState.STATE_DEATH)
			return;
		if (core.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
			return;
		if (core.balloon._state == BalloonController.BalloonState.STATE_HOLD)
			return;
		if (core.balloon._state == BalloonController.BalloonState.STATE_FROZEN)
			return;
		if (core.balloon._state == BalloonController.BalloonState.STATE_DAMAGE)
			return;

		core.PlaySFX(clip, false);

		if (item == Envirement.ItemInfo.AIR_CHARGER)
		{
			core.AirCharger(50, slotIndex);
		}
		if (item == Envirement.ItemInfo.BOOSTER)
		{
			core.SpeedUp(10, slotIndex);
		}
		if (item == Envirement.ItemInfo.MAGNET)
		{
			core.Magnet(10, slotIndex);
		}
		if (item == Envirement.ItemInfo.RADAR)
		{
			core.Radar(10, slotIndex);
		}
		if (item == Envirement.ItemInfo.SHIELD)
		{
			core.Shield(10, slotIndex);
		}
		if (item == Envirement.ItemInfo.TIMESTOP)
		{
			core.TimeStop(10, slotIndex);
		}

		// Destroy takes effect after the current frame, so the HUD still receives a live object
		// here.
		core.hud.SetItemDelay(this.gameObject);

		Destroy(this.gameObject);
	}

}

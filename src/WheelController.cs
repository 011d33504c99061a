/*
 * Init picks the slot index, marks the quest and grants that slot's reward. Only then does it
 * start a three-second eased spin, which lands on the slot already chosen and reveals the reward
 * label and close button. The animation therefore only shows a result that is already applied to
 * playerInfo or the HUD. Close waits on the spin flag, then refreshes the quest button before
 * destroying the wheel.
 */
using UnityEngine;
using System.Collections;

// Lucky wheel opened from a cleared daily quest: the quest is marked clear, the wheel spins
// to a random slot and the slot's reward is granted and saved.
public class WheelController : MonoBehaviour {

	public enum RewardType {
		GEM,
		HEART,
		ITEM,
	}

	public struct Reward {
		public RewardType type;
		public Envirement.ItemInfo item;
		public int count;
		public string text;

		/// <summary>
		/// item defaults to BOOSTER, so gem and heart slots also carry BOOSTER, but GiveReward
		/// reads item only for ITEM rewards.
		/// </summary>
		public Reward(RewardType _type, int _count, string _text, Envirement.ItemInfo _item = Envirement.ItemInfo.BOOSTER) {
			type = _type;
			count = _count;
			text = _text;
			item = _item;
		}
	}

	// wheel slots, clockwise from the top
	public static readonly Reward[] rewards = new Reward[] {
		new Reward(RewardType.GEM, 1, "Gem x1"),
		new Reward(RewardType.HEART, 1, "Heart x1"),
		new Reward(RewardType.ITEM, 1, "Booster x1", Envirement.ItemInfo.BOOSTER),
		new Reward(RewardType.GEM, 3, "Gem x3"),
		new Reward(RewardType.ITEM, 1, "Magnet x1", Envirement.ItemInfo.MAGNET),
		new Reward(RewardType.HEART, 2, "Heart x2"),
		new Reward(RewardType.ITEM, 1, "Shield x1", Envirement.ItemInfo.SHIELD),
		new Reward(RewardType.GEM, 5, "Gem x5"),
	};

	[SerializeField]
	private Transform wheel;
	[SerializeField]
	private UILabel label_reward;
	[SerializeField]
	private GameObject btn_close;

	public int quest;
	public int select;
	public bool isSpin;

	public void Init(int _quest) {
		quest = _quest;
		// Random.Range with int arguments excludes the upper bound, so select runs from 0 to 7 for
		// the eight slots.
		select = Random.Range(0, rewards.Length);

		// quest done for today
		if (quest == 0) {
			Envirement.Instance.playerInfo.isQuest1Clear = true;
		} else if (quest == 1) {
			Envirement.Instance.playerInfo.isQuest2Clear = true;
		} else if (quest == 2) {
			Envirement.Instance.playerInfo.isQuest3Clear = true;
		}

		// The reward is granted here, before the spin starts. A quest value other than 0, 1 or 2
		// still grants a reward but marks no quest.
		GiveReward(rewards[select]);

		label_reward.gameObject.SetActive(false);
		btn_close.SetActive(false);
		// Stopping by name first keeps a second Init call from running two spins on the same
		// wheel.
		StopCoroutine("SpinEvent");
		StartCoroutine("SpinEvent");
	}

	private void GiveReward(Reward r) {
		GameObject hud = GameObject.FindGameObjectWithTag("HUDController");
		if (r.type == RewardType.GEM) {
			// Without the matching HUD controller, the count is written straight to playerInfo
			// instead.
			if (hud != null && hud.GetComponent<GemController>() != null) {
				hud.GetComponent<GemController>().AddGem(r.count);
			} else {
				Envirement.Instance.playerInfo.gem += r.count;
			}
		} else if (r.type == RewardType.HEART) {
			if (hud != null && hud.GetComponent<HeartController>() != null) {
				hud.GetComponent<HeartController>().AddHeart(r.count);
			} else {
				Envirement.Instance.playerInfo.heart += r.count;
			}
		} else {
			Envirement.Instance.playerInfo.AddItem(r.item, r.count);
		}
	}

	IEnumerator SpinEvent() {
		isSpin = true;
		// With eight slots each covers 45 degrees. For select 3 the target is -(1800 + 135) =
		// -1935: five full turns plus three slots.
		float slot = 360f / rewards.Length;
		float from = 0f;
		float to = -(360f * 5f + select * slot);
		float t = 0f;
		while (t < 1f) {
			// t rises by deltaTime/3, so the spin lasts about three seconds. The clamp makes the
			// final frame land exactly on the target angle.
			t = Mathf.Clamp(t + Time.deltaTime / 3f, 0f, 1f);
			// ease out
			float e = 1f - (1f - t) * (1f - t);
			// e = 1 - (1 - t)², so halfway through the time, at t = 0.5, the wheel has covered 75%
			// of the angle.
			wheel.localEulerAngles = new Vector3(0f, 0f, Mathf.Lerp(from, to, e));
			yield return null;
		}

		isSpin = false;
		label_reward.text = rewards[select].text;
		label_reward.gameObject.SetActive(true);
		btn_close.SetActive(true);
	}

	public void Close() {
		// Ignored while spinning, so the panel cannot be destroyed mid-animation.
		if (isSpin)
			return;

		GameObject hud = GameObject.FindGameObjectWithTag("HUDController");
		// Both controllers are checked independently, so each one present refreshes its quest
		// button.
		if (hud != null && hud.GetComponent<MainMenuController>() != null) {
			hud.GetComponent<MainMenuController>().SetQuestButton();
		}
		if (hud != null && hud.GetComponent<WorldMenuController>() != null) {
			hud.GetComponent<WorldMenuController>().SetQuestButton();
		}
		Destroy(gameObject);
	}
}

/*
 * Purchase rules for a store item. Buy and BuyToMileage are checks only: each compares the gem or
 * mileage balance with the item's price, shows a localized shortage popup and returns false when
 * the balance falls short, and neither deducts anything. BuyFinishMileage is the step that deducts
 * the mileage and grants the goods named by info.key. The free-heart flow runs from
 * ShowRewardedAdInFreeHeart, through its popup's OK, to ShowAdFreeHeart. The ad then reports to
 * ShowResult or FailResult, and ShowResult's coroutine adds one heart.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class StoreItem : MonoBehaviour {
	
	/// <summary>
	/// Expects the mileage balance to be checked already, as BuyToMileage does. Each branch deducts
	/// info.mileage first and then grants its goods. Keys are compared exactly, so a key that
	/// matches no branch changes nothing, not even the mileage. Hearts go through the
	/// HeartController on the HUDController-tagged object, so that object must exist in the scene.
	/// </summary>
	public void BuyFinishMileage()
	{
        // The only branch that grants a ticket and no items or hearts.
        if (info.key.Equals("freepassticket"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            // Goes through Envirement.AddTicket instead of playerInfo, unlike the items in the
            // other branches.
            Envirement.Instance.AddTicket(1);
        }
        else if (info.key.Equals("starterpack"))
        {
            // The starter, speedster, collector and explorer packs follow one pattern: three item
            // kinds and ten hearts, with no avatar.
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.BOOSTER, 10);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.MAGNET, 10);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 20);
            // AddHeart applies only a floor of 0, so a pack can push hearts past MAX_HEART (5).
            // From 4 hearts this gives 14, and Charge adds nothing over time until the count drops
            // below 5 again.
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(10);
        }
        else if (info.key.Equals("speedsterpack"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.BOOSTER, 30);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.TIMESTOP, 10);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.AIR_CHARGER, 5);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(10);
        }
        else if (info.key.Equals("collectorpack"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.MAGNET, 20);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.SHIELD, 5);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.TIMESTOP, 5);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(10);
        }
        else if (info.key.Equals("explorerpack"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 100);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.SHIELD, 5);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.AIR_CHARGER, 10);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(10);
        }
        else if (info.key.Equals("paraparapack"))
        {
            // Avatar packs record the avatar as bought and select it as the current balloon, and
            // only then add the items and hearts. The two avatar calls run even when the avatar is
            // already owned.
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            // GetAvatar and SelectBalloon on the next line take the same character constant, so
            // when a branch is edited both must name the same character.
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PARAO));
            // Runs after SetBuyAvatar in every avatar branch, so the selected avatar is already
            // recorded as bought.
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_PARAO);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.MAGNET, 15);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 20);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(15);
        }
        else if (info.key.Equals("paraparapack2"))
        {
            // Each key ending in 2 grants the same avatar as its base pack, with fewer items and
            // hearts. Every key is its own branch, so a new pack needs a branch of its own.
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PARAO));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_PARAO);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.BOOSTER, 4);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 5);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(3);
        }
        else if (info.key.Equals("moainpack"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MOAI));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_MOAI);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.MAGNET, 14);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 20);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(16);
        }
        else if (info.key.Equals("moainpack2"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MOAI));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_MOAI);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.BOOSTER, 4);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 4);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(2);
        }
        else if (info.key.Equals("snowmanpack"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_SNOWMAN));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_SNOWMAN);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.MAGNET, 13);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 20);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(17);
        }
        else if (info.key.Equals("snowmanpack2"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_SNOWMAN));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_SNOWMAN);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.BOOSTER, 3);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 5);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(3);
        }
        else if (info.key.Equals("cityballpack"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_CITYBALL));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_CITYBALL);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.MAGNET, 12);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 20);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(18);
        }
        else if (info.key.Equals("cityballpack2"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_CITYBALL));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_CITYBALL);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.BOOSTER, 2);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 4);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(2);
        }
        else if (info.key.Equals("pierrollpack"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PIERROT));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_PIERROT);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.MAGNET, 12);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 20);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(19);
        }
        else if (info.key.Equals("pierrollpack2"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PIERROT));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_PIERROT);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.BOOSTER, 3);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 3);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(2);
        }
        else if (info.key.Equals("pumpkinpack"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PUMPKIN));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_PUMPKIN);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.MAGNET, 15);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 20);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(15);
        }
        else if (info.key.Equals("pumpkinpack2"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PUMPKIN));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_PUMPKIN);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.BOOSTER, 3);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 6);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(4);
        }
        else if (info.key.Equals("anubizupack"))
        {
            // From this pack on, the base packs give shields instead of magnets, and their 2
            // variants give time stops instead of boosters.
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_ANUBIZU));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_ANUBIZU);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.SHIELD, 15);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 25);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(15);
        }
        else if (info.key.Equals("anubizupack2"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_ANUBIZU));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_ANUBIZU);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.TIMESTOP, 3);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 2);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(2);
        }
        else if (info.key.Equals("totemipack"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            // The key spells totemi while the character constant is CHAR_TOMTEMI; both must be
            // matched exactly as written.
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_TOMTEMI));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_TOMTEMI);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.SHIELD, 14);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 25);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(16);
        }
        else if (info.key.Equals("totemipack2"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_TOMTEMI));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_TOMTEMI);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.TIMESTOP, 2);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 3);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(2);
        }
        else if (info.key.Equals("pengupack"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PENGUIN));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_PENGUIN);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.SHIELD, 15);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 25);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(11);
        }
        else if (info.key.Equals("pengupack2"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PENGUIN));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_PENGUIN);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.TIMESTOP, 2);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 3);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(3);
        }
        else if (info.key.Equals("minipuggypack"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MINIFUGGY));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_MINIFUGGY);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.SHIELD, 15);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 25);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(14);
        }
        else if (info.key.Equals("minipuggypack2"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MINIFUGGY));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_MINIFUGGY);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.TIMESTOP, 2);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 3);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(2);
        }
        else if (info.key.Equals("magicpolapack"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MAGICIANPOLA));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_MAGICIANPOLA);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.SHIELD, 14);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 25);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(17);
        }
        else if (info.key.Equals("magicpolapack2"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MAGICIANPOLA));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_MAGICIANPOLA);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.TIMESTOP, 3);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 2);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(2);
        }
        else if (info.key.Equals("witchbikipack"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_WITCHBIKI));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_WITCHBIKI);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.SHIELD, 15);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 25);
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(15);
        }
        else if (info.key.Equals("witchbikipack2"))
        {
            Envirement.Instance.playerInfo.mileage -= info.mileage;
            Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_WITCHBIKI));
            Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_WITCHBIKI);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.TIMESTOP, 2);
            Envirement.Instance.playerInfo.AddItem(Envirement.ItemInfo.RADAR, 6);
            // AddHeart runs Charge first, so hearts already earned over time are credited before
            // these two are added.
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().AddHeart(2);
        }
    }

	/// <summary>
	/// Gem check made before a gem purchase. Only the item, heart and duty categories are priced in
	/// gems here; any other category returns true with no check. No gems are deducted.
	/// </summary>
	public bool Buy()
	{
		// The three categories are joined with ||, so a new gem-priced category must be added here
		// or it passes without a gem check.
		if (info.category == StoreItemInfo.Category.CATEGORY_ITEM || info.category == StoreItemInfo.Category.CATEGORY_HEART || info.category == StoreItemInfo.Category.CATEGORY_DUTY) {
			// The comparison is strictly less than. With 30 gems, an item priced 50 gets the popup
			// and false, while exactly 50 gems passes.
			if (Envirement.Instance.playerInfo.gem < info.money) {
				// This local popup shadows the field of the same name; this.popup on the next line
				// is the field, used as the parent.
				GameObject popup = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))) as GameObject;
				popup.transform.parent = this.popup.transform;
				// Assigning a parent keeps the world scale, so localScale is reset to one to take
				// on the parent's scale.
				popup.transform.localScale = Vector3.one;
                // The language code picks the text, and any unlisted code gets English.
                if (Envirement.Instance.languege == "kor")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "'젬'이 부족합니다.\n젬을 구매 하시겠습니까?", "젬 부족", string.Empty, false);
                }
                else if (Envirement.Instance.languege == "jap")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "ジャム不足です。\nジャムを購入しますか?", "ジャム不足", string.Empty, false);
                }
                else if (Envirement.Instance.languege == "chitrad")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "寶石不足，\n需要購買寶石嗎？", "寶石不足", string.Empty, false);
                }
                else if (Envirement.Instance.languege == "chisimp")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "宝石不足，\n需要购买宝石吗？", "宝石不足", string.Empty, false);
                }
                else if (Envirement.Instance.languege == "frn")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "Votre Joyau est insuffisant. Voulez-vous les acheter ? ", "Joyau insuffisant", string.Empty, false);
                }
                else if (Envirement.Instance.languege == "ger")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "Ihre 'Schmuckedelsteine' reichen nicht aus Möchten Sie sie kaufen?", "Nicht ausreichende Schmuckedelsteine", string.Empty, false);
                }
                else if (Envirement.Instance.languege == "ital")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "La tua Gemma è insufficiente. Vuoi acquistarne?", "Gemma insufficiente", string.Empty, false);
                }
                else if (Envirement.Instance.languege == "por")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "Você tem insuficiente \"gema\" Você gostaria de as comprar?", "Gema insuficiente", string.Empty, false);
                }
                else if (Envirement.Instance.languege == "span")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "Tu Gema es insuficiente ¿Deseas comprarlos?", "Gema insuficiente", string.Empty, false);
                }
                else if (Envirement.Instance.languege == "rus")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "Вам не хватает 'Самоцветов'. Вы хотите приобрести их?", "Недостаточно самоцветов", string.Empty, false);
                }
                else
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "Your Gem is insufficient.\nWould you like to purchase them?", "Insufficient Gem", string.Empty, false);
                }
				// The OK button is tied to OpenStore by its name as a string, so renaming that
				// method breaks the path to the gem store.
				popup.GetComponent<PopupController>().SetOKEvent(this.gameObject, "OpenStore");
				// The purchase stops here, and the gem store opens only if the player presses OK.
				return false;
			}
		}
		// Reached when the category needs no gem check or when the gems cover info.money.
		return true;
	}

	/// <summary>
	/// Mileage check. Only the duty category can be bought with mileage; every other category
	/// returns false at once, with no popup, whatever the balance.
	/// </summary>
	public bool BuyToMileage()
	{
		if (info.category == StoreItemInfo.Category.CATEGORY_DUTY) {
			// The comparison is strictly less than, so a balance equal to the price passes. For
			// example, 100 mileage buys an item costing 100, but 80 does not.
			if (Envirement.Instance.playerInfo.mileage < info.mileage) {
				GameObject popup = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))) as GameObject;
				popup.transform.parent = this.popup.transform;
				popup.transform.localScale = Vector3.one;
                // Unlike Buy, no OK event is set on this popup.
                if (Envirement.Instance.languege == "kor")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "mileage", "icon_mileage", "'마일리지'가 부족합니다.", "마일리지 부족", string.Empty, true);
                }
                else if (Envirement.Instance.languege == "jap")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "mileage", "icon_mileage", "‘マイレージ’不足です。", "マイレージ不足", string.Empty, true);
                }
                else if (Envirement.Instance.languege == "chitrad")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "mileage", "icon_mileage", "里程不足", "里程不足", string.Empty, true);
                }
                else if (Envirement.Instance.languege == "chisimp")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "mileage", "icon_mileage", "里程不足", "里程不足", string.Empty, true);
                }
                else if (Envirement.Instance.languege == "frn")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "mileage", "icon_mileage", "Votre \"Kilométrage\" est insuffisant", "Kilométrage insuffisant", string.Empty, true);
                }
                else if (Envirement.Instance.languege == "ger")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "mileage", "icon_mileage", "Ihre 'Fahrleistung' reicht nicht aus", "Nicht ausreichende Fahrleistung", string.Empty, true);
                }
                else if (Envirement.Instance.languege == "ital")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "mileage", "icon_mileage", "Il tuo 'Chilometraggio' non è sufficiente", "Chilometraggio insufficiente", string.Empty, true);
                }
                else if (Envirement.Instance.languege == "por")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "mileage", "icon_mileage", "Sua quilometragem não é insuficiente", "Quilometragem insuficiente", string.Empty, true);
                }
                else if (Envirement.Instance.languege == "span")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "mileage", "icon_mileage", "Tu \"Kilometraje\" es insuficiente", "Kilometraje insuficiente", string.Empty, true);
                }
                else if (Envirement.Instance.languege == "rus")
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "mileage", "icon_mileage", "Вам не хватает 'Пробега'", "Недостаточный пробег", string.Empty, true);
                }
                else
                {
                    popup.GetComponent<PopupController>().Init(string.Empty, "mileage", "icon_mileage", "Your 'Mileage' is insufficient.", "Insufficient mileage", string.Empty, true);
                }
				// Returns false after the notice, with the mileage left as it was.
				return false;
			}
		}
		else {
			return false;
		}
		// A duty item with mileage of at least info.mileage.
		return true;
	}

	/// <summary>
	/// Opens the gem store from the shortage popup's OK. The local named gameObject hides the
	/// component's own gameObject property inside this method.
	/// </summary>
	public void OpenStore()
	{
		GameObject gameObject = Instantiate (Resources.Load ("Game/UI/GemStore")) as GameObject;
		// Placed under GemController.gemstore_parent on the HUDController-tagged object, so that
		// object and its GemController must be present.
		gameObject.transform.parent = GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().gemstore_parent.transform;
		gameObject.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// First step of the free-heart flow. While playerInfo.isWatchAD is false it does nothing, not
	/// even a sound.
	/// </summary>
	public void ShowRewardedAdInFreeHeart()
	{

		// isWatchAD is the gate for offering an ad; FreeHeartGet books the next ad time through
		// SetADTimer.
		if (Envirement.Instance.playerInfo.isWatchAD) {
			GameObject sfx = GameObject.FindGameObjectWithTag ("SFX");
			// Requires an SFX-tagged object in the scene.
			sfx.GetComponent<SFXController> ().PlayOneShot (SFXController.SFXTYPE.CLICK_OK, true, 0f);

			GameObject popup = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))) as GameObject;
			// Same field-as-parent pattern as in Buy: the local popup shadows this.popup.
			popup.transform.parent = this.popup.transform;
			popup.transform.localScale = Vector3.one;
            // Localized offer text; any unlisted language code gets English.
            if (Envirement.Instance.languege == "kor")
            {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "무료 하트를 받으시겠습니까?\n광고를 시청 하세요.", "무료 보상", string.Empty, false);
            }
            else if (Envirement.Instance.languege == "jap")
            {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "無料ハートをゲットしましょう。\n広告を見てください。", "無料報賞", string.Empty, false);
            }
            else if (Envirement.Instance.languege == "chitrad")
            {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "獲得免費愛心喲!\n請觀看廣告。", "免費獎勵", string.Empty, false);
            }
            else if (Envirement.Instance.languege == "chisimp")
            {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "获得免费爱心哟!\n请观看广告。", "免费奖励", string.Empty, false);
            }
            else if (Envirement.Instance.languege == "frn")
            {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Souhaitez-vous obtenir Cœur gratuitement ? Voir annonce.", "Récompense gratuite", string.Empty, false);
            }
            else if (Envirement.Instance.languege == "ger")
            {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Möchten Sie das Herz gratis erhalten? Anzeige anschauen.", "Kostenlose Belohnung", string.Empty, false);
            }
            else if (Envirement.Instance.languege == "ital")
            {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Vuoi ricevere un Cuore gratis? Vedi la pubblicità.", "Premio gratuito", string.Empty, false);
            }
            else if (Envirement.Instance.languege == "por")
            {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Gostaria de obter o coração livre? Veja o anúncio.", "Recompensa gratuita", string.Empty, false);
            }
            else if (Envirement.Instance.languege == "span")
            {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "¿Deseas conseguir el Corazón gratis? Ver un anuncio.", "Recompemsa gratuita", string.Empty, false);
            }
            else if (Envirement.Instance.languege == "rus")
            {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Вы хотите получить бесплатное Сердце? Посмотреть рекламу.", "Бесплатная награда", string.Empty, false);
            }
            else
            {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Would you like to get free Heart? See advertisement.", "Free reward", string.Empty, false);
            }
			// OK leads to ShowAdFreeHeart, which is tied by its name as a string.
			popup.GetComponent<PopupController>().SetOKEvent(this.gameObject, "ShowAdFreeHeart");
		}
	}

	/// <summary>
	/// Called from the free-heart popup's OK.
	/// </summary>
	public void ShowAdFreeHeart()
	{
		// The indicator goes on before the ad and is turned off in FreeHeartGet on the reward
		// path. PlayAD receives ShowResult and FailResult by name, so those method names must not
		// change.
		SetIndicator(true, 30.0f);
		// Attempt to show a Rewarded Ad.
		ADController.Instance.PlayAD(this.gameObject, "ShowResult", "FailResult");
	}

	/// <summary>
	/// Success callback, reached by name from PlayAD.
	/// </summary>
	public void ShowResult()
	{
		// Started by name, so the coroutine FreeHeartGet must keep exactly that name.
		StartCoroutine ("FreeHeartGet");
	}

	/// <summary>
	/// Failure callback, reached by name from PlayAD.
	/// </summary>
	public void FailResult()
	{
		// The failure path is also a coroutine started by its name, FreeGetFail.
		StartCoroutine ("FreeGetFail");
	}

	/// <summary>
	/// Reward path: it books the next ad time, waits briefly, hides the indicator and adds one
	/// heart.
	/// </summary>
	private IEnumerator FreeHeartGet()
	{
		// Books the next ad time 30 minutes ahead before the wait, so it is recorded even if the
		// coroutine stops during the wait.
		Envirement.Instance.SetADTimer (System.DateTime.Now.AddMinutes (30.0f));
		// The wait runs in scaled time. If this object is deactivated or destroyed first, the
		// coroutine stops and no heart is added.
		yield return new WaitForSeconds (0.2f);
		SetIndicator (false, 5.0f);
		// AddHeart credits time refills first and then adds one. From 4 hearts with no refill due,
		// this makes 5, the full count.
		GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController> ().AddHeart (1);
		// Init reloads heartTimer from the saved HEART_TIMER string and then runs Charge again on
		// the result.
		GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().Init();
		
	}
	
}

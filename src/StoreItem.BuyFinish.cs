/*
 * Credits the rewards of a finished store purchase by matching info.key against a fixed chain of
 * key strings. Gem keys of the form gem_N only add N gems and never read info.money. Every other
 * key first charges info.money, cast to int and negated, through AddGem, and then grants one of
 * several things: items, hearts, a ticket, the values passed to SetMAxAir and SetMAxWater, or a
 * character unlock with a bundle. Gems and hearts go through the GemController and HeartController
 * components on the object tagged HUDController, which is looked up again for each call. Items,
 * tickets and characters go through the static Envirement.Instance and its playerInfo. A key that
 * matches no branch leaves everything unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class StoreItem : MonoBehaviour
{
	/// <summary>
	/// Grants the rewards of at most one branch per call, because the chain is if/else-if and the
	/// first matching key wins. Calling it twice for one purchase applies the charge and rewards
	/// twice. It needs info and info.key to be non-null, since Equals is called on the key. It also
	/// needs an active object tagged HUDController. FindGameObjectWithTag returns null when no such
	/// object is active, and the GetComponent call chained onto it would then throw a
	/// NullReferenceException.
	/// </summary>
	public void BuyFinish() {
		// Keys must be exact, case-sensitive matches of these literals. A store key spelled any
		// other way falls through every branch, so nothing is charged or granted. The gem branches
		// come first, and each adds a count written into the code.
		if (info.key.Equals("gem_20")) {
			// For gem_20 the balance rises by 20, so a player holding 5 gems ends with 25. The
			// number in the key is never parsed; only the literal passed to AddGem counts.
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (20);
		} else if (info.key.Equals("gem_45")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (45);
		} else if (info.key.Equals("gem_94")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (94);
		} else if (info.key.Equals("gem_196")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (196);
		} else if (info.key.Equals("gem_410")) {
			// Each gem_N branch passes the same N that appears in its key, so gem_410 adds 410. A
			// new gem pack needs its own branch here, because nothing derives the amount from the
			// key text.
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (410);
		} else if (info.key.Equals("gem_640")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (640);
		} else if (info.key.Equals("gem_850")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (850);
		} else if (info.key.Equals("gem_1220")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (1220);
		} else if (info.key.Equals("gem_1590")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (1590);
		} else if (info.key.Equals("gem_1960")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (1960);
		} else if (info.key.Equals("gem_2330")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (2330);
		} else if (info.key.Equals("gem_3200")) {
			// gem_3200 is the last and largest gem branch. From the next branch on, AddGem is
			// called with a negative amount to spend gems instead of adding them.
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (3200);
		} else if (info.key.Equals("itemshield")) {
			// The cast applies before the minus sign, so a price of 120 becomes AddGem(-120) and
			// lowers the balance by 120. If info.money is a float or double, the int cast
			// truncates toward zero first, so 120.9 would also charge 120.
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// The charge runs before the grant in this branch and in every priced branch below.
			// One unit of SHIELD is then added to playerInfo.
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.SHIELD, 1);
		} else if (info.key.Equals("itembooster")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// itembooster charges the same way and adds one BOOSTER. Only the key literal and the
			// ItemInfo constant change between the single-item branches.
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.BOOSTER, 1);
		} else if (info.key.Equals("itemmagnetic")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// The key says magnetic but the constant is MAGNET, so search by the constant when
			// tracing where this item is used.
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.MAGNET, 1);
		} else if (info.key.Equals("itemtimestopper")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// itemtimestopper maps to TIMESTOP, again with a count of 1.
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.TIMESTOP, 1);
		} else if (info.key.Equals("itemcompass")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// itemcompass grants Envirement.ItemInfo.RADAR; the key and the constant do not share
			// a name.
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 1);
		} else if (info.key.Equals("itemaircharger")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// The six single-item keys map one to one onto SHIELD, BOOSTER, MAGNET, TIMESTOP,
			// RADAR and AIR_CHARGER, each with a count of 1.
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.AIR_CHARGER, 1);
		} else if (info.key.Equals("heart_TrainingPack")) {
			// Heart packs charge gems first, then look up the HUDController object a second time,
			// this time for its HeartController. That component must be on the same tagged object
			// as GemController.
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// The heart pack sizes run 5, 10, 20, 40 and 80, each twice the one before it.
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (5);
		} else if (info.key.Equals("heart_MiddlePack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (10);
		} else if (info.key.Equals("heart_BigPack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// BigPack gives 20 hearts for whatever info.money says; the heart count is fixed here
			// and does not depend on the price.
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (20);
		} else if (info.key.Equals("heart_JumboPack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (40);
		} else if (info.key.Equals("heart_GiantPack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// GiantPack's 80 hearts ties with masterpack for the largest heart grant in this
			// method.
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (80);
		} else if (info.key.Equals("itemshieldx6")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// The x6 keys reuse the single-item constants with a count of 6. The charge still
			// comes only from info.money and not from the count, so a price of 600 charges 600 for
			// 6 shields.
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.SHIELD, 6);
		} else if (info.key.Equals("itemboosterx6")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.BOOSTER, 6);
		} else if (info.key.Equals("itemmagneticx6")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// itemmagneticx6 adds six MAGNET units in a single AddItem call rather than six calls
			// of 1.
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.MAGNET, 6);
		} else if (info.key.Equals("itemtimestopperx6")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.TIMESTOP, 6);
		} else if (info.key.Equals("itemcompassx6")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// itemcompassx6 again maps the compass key to RADAR, here with a count of 6.
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 6);
		} else if (info.key.Equals("itemairchargerx6")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.AIR_CHARGER, 6);
		} else if (info.key.Equals("itemshieldx13")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// The x13 keys follow the same pattern with a count of 13. For example, itemshieldx13
			// with info.money of 500 runs AddGem(-500) and then adds 13 shields.
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.SHIELD, 13);
		} else if (info.key.Equals("itemboosterx13")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.BOOSTER, 13);
		} else if (info.key.Equals("itemmagneticx13")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.MAGNET, 13);
		} else if (info.key.Equals("itemtimestopperx13")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// itemtimestopperx13 adds 13 TIMESTOP; as with every item branch, the count is a
			// literal, not read from the key.
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.TIMESTOP, 13);
		} else if (info.key.Equals("itemcompassx13")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 13);
		} else if (info.key.Equals("itemairchargerx13")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// itemairchargerx13 is the last branch that grants a single item type.
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.AIR_CHARGER, 13);
		} else if (info.key.Equals("freepassticket")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// The free pass ticket is granted by calling AddTicket on Envirement.Instance rather
			// than AddItem on playerInfo, with a count of 1.
			Envirement.Instance.AddTicket (1);
		} else if (info.key.Equals("starterpack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// starterpack is the first of four bundles (starter, speedster, collector, explorer).
			// Each charges once, makes three AddItem calls with different types, and ends with
			// AddHeart(10).
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.BOOSTER, 10);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.MAGNET, 10);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 20);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (10);
		} else if (info.key.Equals("speedsterpack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// speedsterpack adds 30 boosters, 10 time stoppers and 5 air chargers for a single
			// charge.
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.BOOSTER, 30);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.TIMESTOP, 10);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.AIR_CHARGER, 5);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (10);
		} else if (info.key.Equals("collectorpack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// collectorpack leans on MAGNET with 20 units, plus 5 shields and 5 time stoppers.
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.MAGNET, 20);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.SHIELD, 5);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.TIMESTOP, 5);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (10);
		} else if (info.key.Equals("explorerpack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// explorerpack's 100 radars is the largest count passed to AddItem anywhere in this
			// method.
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 100);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.SHIELD, 5);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.AIR_CHARGER, 10);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (10);
		} else if (info.key.Equals("rookiepack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// The four tier packs (rookie, veteran, elite, master) grant no items. Instead they
			// call SetMAxAir and SetMAxWater with fixed values, here 110 and 6, and then add
			// hearts. Any comparison with the player's current values would have to happen inside
			// those methods, since none is made here.
			Envirement.Instance.playerInfo.SetMAxAir (110);
			Envirement.Instance.playerInfo.SetMAxWater (6);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (10);
		} else if (info.key.Equals("veteranpack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			Envirement.Instance.playerInfo.SetMAxAir (160);
			// veteranpack passes 160 and 7 and doubles rookiepack's hearts to 20.
			Envirement.Instance.playerInfo.SetMAxWater (7);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (20);
		} else if (info.key.Equals("elitepack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			Envirement.Instance.playerInfo.SetMAxAir (210);
			// elitepack passes 210 and 8 with 40 hearts.
			Envirement.Instance.playerInfo.SetMAxWater (8);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (40);
		} else if (info.key.Equals("masterpack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// masterpack passes the highest values, 300 and 10. Across the tiers, air goes 110,
			// 160, 210, 300, water goes 6, 7, 8, 10, and hearts go 10, 20, 40, 80.
			Envirement.Instance.playerInfo.SetMAxAir (300);
			Envirement.Instance.playerInfo.SetMAxWater (10);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (80);
		} else if (info.key.Equals("paraparapack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// Character packs pass one CharacterInfo constant to GetAvatar, hand the result to
			// SetBuyAvatar, and then pass the same constant to SelectBalloon, so unlocking and
			// selecting always name the same character. The bundle items and hearts follow.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PARAO));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_PARAO);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.MAGNET, 15);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 20);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (15);
		} else if (info.key.Equals("paraparapack2")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// Every character has a base key and a key ending in 2 that repeat the same unlock and
			// select calls. In every pair the 2 variant grants fewer radars and fewer hearts than
			// the base key.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PARAO));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_PARAO);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.BOOSTER, 4);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 5);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (3);
		} else if (info.key.Equals("moainpack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// moainpack uses CHAR_MOAI, spelled differently from the key.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MOAI));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_MOAI);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.MAGNET, 14);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 20);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (16);
		} else if (info.key.Equals("moainpack2")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// moainpack2 gives 4 boosters, 4 radars and 2 hearts alongside the same CHAR_MOAI
			// unlock.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MOAI));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_MOAI);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.BOOSTER, 4);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 4);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (2);
		} else if (info.key.Equals("snowmanpack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// snowmanpack follows the early character pattern: MAGNET plus 20 radars in the base
			// pack.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_SNOWMAN));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_SNOWMAN);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.MAGNET, 13);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 20);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (17);
		} else if (info.key.Equals("snowmanpack2")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// snowmanpack2 repeats the CHAR_SNOWMAN unlock and then gives 3 boosters, 5 radars and
			// 3 hearts.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_SNOWMAN));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_SNOWMAN);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.BOOSTER, 3);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 5);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (3);
		} else if (info.key.Equals("cityballpack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// cityballpack gives 12 magnets, 20 radars and 18 hearts with the CHAR_CITYBALL
			// unlock.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_CITYBALL));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_CITYBALL);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.MAGNET, 12);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 20);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (18);
		} else if (info.key.Equals("cityballpack2")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// cityballpack2 gives the fewest boosters of any 2 variant, 2.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_CITYBALL));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_CITYBALL);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.BOOSTER, 2);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 4);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (2);
		} else if (info.key.Equals("pierrollpack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// The pierrollpack keys use CHAR_PIERROT; key text and constant differ, so trace this
			// character by the constant.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PIERROT));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_PIERROT);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.MAGNET, 12);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 20);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (19);
		} else if (info.key.Equals("pierrollpack2")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PIERROT));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_PIERROT);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.BOOSTER, 3);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 3);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (2);
		} else if (info.key.Equals("pumpkinpack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// pumpkinpack is the last character pack that pairs MAGNET with 20 radars in its base
			// variant.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PUMPKIN));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_PUMPKIN);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.MAGNET, 15);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 20);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (15);
		} else if (info.key.Equals("pumpkinpack2")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// pumpkinpack2 gives 6 radars and 4 hearts, the most hearts of any 2 variant.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PUMPKIN));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_PUMPKIN);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.BOOSTER, 3);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 6);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (4);
		} else if (info.key.Equals("anubizupack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// From anubizupack on, base packs give SHIELD instead of MAGNET together with 25
			// radars. The 2 variants give TIMESTOP instead of BOOSTER.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_ANUBIZU));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_ANUBIZU);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.SHIELD, 15);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 25);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (15);
		} else if (info.key.Equals("anubizupack2")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// anubizupack2 repeats the CHAR_ANUBIZU unlock and selection, then gives 3 time
			// stoppers, 2 radars and 2 hearts.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_ANUBIZU));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_ANUBIZU);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.TIMESTOP, 3);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 2);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (2);
		} else if (info.key.Equals("totemipack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// totemipack uses CHAR_TOMTEMI, spelled differently from the key.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_TOMTEMI));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_TOMTEMI);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.SHIELD, 14);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 25);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (16);
		} else if (info.key.Equals("totemipack2")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_TOMTEMI));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_TOMTEMI);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.TIMESTOP, 2);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 3);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (2);
		} else if (info.key.Equals("pengupack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// pengupack uses CHAR_PENGUIN and gives 11 hearts, the fewest among the base character
			// packs.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PENGUIN));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_PENGUIN);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.SHIELD, 15);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 25);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (11);
		} else if (info.key.Equals("pengupack2")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PENGUIN));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_PENGUIN);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.TIMESTOP, 2);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 3);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (3);
		} else if (info.key.Equals("minipuggypack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// minipuggypack uses CHAR_MINIFUGGY, which does not match the key's spelling.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MINIFUGGY));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_MINIFUGGY);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.SHIELD, 15);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 25);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (14);
		} else if (info.key.Equals("minipuggypack2")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MINIFUGGY));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_MINIFUGGY);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.TIMESTOP, 2);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 3);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (2);
		} else if (info.key.Equals("magicpolapack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem(- (int) info.money);
			// magicpolapack uses CHAR_MAGICIANPOLA. The charge line above differs only in spacing
			// and still passes the negated price.
			Envirement.Instance.SetBuyAvatar (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MAGICIANPOLA));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_MAGICIANPOLA);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.SHIELD, 14);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 25);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (17);
		} else if (info.key.Equals("magicpolapack2")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MAGICIANPOLA));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_MAGICIANPOLA);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.TIMESTOP, 3);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 2);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (2);
		} else if (info.key.Equals("witchbikipack")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// witchbikipack uses CHAR_WITCHBIKI with 15 shields, 25 radars and 15 hearts.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_WITCHBIKI));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_WITCHBIKI);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.SHIELD, 15);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 25);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (15);
		} else if (info.key.Equals("witchbikipack2")) {
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (- (int) info.money);
			// witchbikipack2 is the final branch. A key matched neither here nor above returns
			// without charging or granting anything.
			Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_WITCHBIKI));
			Envirement.Instance.SelectBalloon(Envirement.CharacterInfo.CHAR_WITCHBIKI);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.TIMESTOP, 2);
			Envirement.Instance.playerInfo.AddItem (Envirement.ItemInfo.RADAR, 6);
			GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().AddHeart (2);
		}
	}
}

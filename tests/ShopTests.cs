// The shops, characters, rewarded ads and billing, opened from the world map as the player opens them.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// The shop tests each start from a fresh world map through World, then tap UI buttons through the
/// host. They read the results back from Envirement.Instance, so a new GameHost over the same
/// SaveFolder shows what was saved.
/// </summary>
public class ShopTests {
    // The world map with the player's wallet set, in English.
    static GameHost World(int gems = 0, int mileage = 0, string save = null) {
        // A null save gives the host no folder to reuse. Passing an earlier host's SaveFolder
        // reopens that game's saved values.
        var game = new GameHost(save).Load("WorldMenu");
        Envirement.Instance.languege = "eng";
        Envirement.Instance.playerInfo.gem = gems;
        Envirement.Instance.playerInfo.mileage = mileage;
        // The scene runs half a second before any tap, after the wallet is set.
        game.Wait(0.5f);
        return game;
    }

    /// <summary>
    /// This shortcut reads Envirement.Instance again on each use. After a new GameHost, the checks
    /// therefore look at the reloaded player, not at the old object.
    /// </summary>
    static PlayerInfo Player => Envirement.Instance.playerInfo;

    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    // The active StoreItem selling storeItemList[index].
    static StoreItem Item(int index) {
        // The index field is private, so it is read by reflection from each StoreItem in the
        // scene.
        FieldInfo f = typeof(StoreItem).GetField("index", BindingFlags.Instance | BindingFlags.NonPublic);
        // First throws when no active item sells that index, so a missing shop page fails the test
        // here.
        return Object.FindObjectsOfType<StoreItem>().First(s => (int)f.GetValue(s) == index);
    }

    // The newest open popup and its message.
    static PopupController Popup() => Object.FindObjectsOfType<PopupController>().LastOrDefault();
    /// <summary>
    /// The true argument also collects inactive labels. The texts are joined with "|" so one
    /// Contains can search the whole popup.
    /// </summary>
    static string Text(PopupController p) =>
        string.Join("|", p.GetComponentsInChildren<UILabel>(true).Select(l => l.text));

    // Taps the button wired to that method of this component: `call TYPE[N].METHOD`, N its place in scene order.
    static void Tap<T>(GameHost game, T c, string method) where T : Object =>
        game.Do("call " + typeof(T).Name + "[" + System.Array.IndexOf(Object.FindObjectsOfType<T>(), c) + "]." + method);

    // Presses the newest popup's OK button.
    static void Ok(GameHost game) => Tap(game, Popup(), "Ok");

    // Taps the My Balloon item button of that kind.
    static void Slot(GameHost game, Envirement.ItemInfo kind) {
        // Like Item, this reads the private itemIndex field to find the button holding that kind
        // of item.
        FieldInfo f = typeof(MyBalloonItem).GetField("itemIndex", BindingFlags.Instance | BindingFlags.NonPublic);
        Tap(game, Object.FindObjectsOfType<MyBalloonItem>().First(i => (Envirement.ItemInfo)f.GetValue(i) == kind), "ClickItem");
    }

    [Fact]
    public void GemsForMoneyEndUnpaid() {
        var game = World();
        game.Do("call WorldMenuController.MyBalloon");
        game.Do("call MyBalloonController.OpenGemStore");
        Assert.True(Find<GemStoreController>().isReady);
        // Item 0 costs real money. The test host's billing reports it unpaid, so the
        // purchase-failed callback runs and no gems are added.
        Tap(game, Item(0), "BuyOkEvent");
        game.Wait(0.5f);
        Assert.Contains(game.Output, l => l.Contains("[billing] purchase floatyballoon_gem_20 not paid"));
        Assert.Contains(game.Output, l => l.StartsWith("IAP_OnPurchaseFailed"));
        Assert.Equal(0, Player.gem);
        Assert.Empty(game.Errors);
    }

    [Fact]
    public void ItemsForGemsAndTicketForMileageAreSaved() {
        var game = World(gems: 10, mileage: 40);
        game.Do("call WorldMenuController.Store");
        Tap(game, Item(6), "BuyOkEvent");
        Assert.Contains("Protects the balloon", Text(Popup()));
        Ok(game);
        // 10 gems minus 7 left means the shield item costs 3 gems.
        Assert.Equal(7, Player.gem);
        Assert.Equal(1, Player.GetItemCount(Envirement.ItemInfo.SHIELD));

        game.Do("call ItemStoreController.Close");
        game.Do("call WorldMenuController.DutyFree2");
        game.Do("call DutyFreeController.OpenTicket");
        Tap(game, Item(29), "BuyOkEventMileage");
        Ok(game);
        // The ticket costs 30 mileage: 40 minus 30 leaves 10.
        Assert.Equal(10, Player.mileage);
        Assert.Equal(1, Envirement.Instance.GetTicket());
        Assert.Empty(game.Errors);

        // The host is built over the saved folder without loading a scene. The checks below then
        // read the values it restored.
        new GameHost(game.SaveFolder);
        Assert.Equal(7, Player.gem);
        Assert.Equal(1, Player.GetItemCount(Envirement.ItemInfo.SHIELD));
        Assert.Equal(10, Player.mileage);
        Assert.Equal(1, Envirement.Instance.GetTicket());
    }

    [Fact]
    public void RewardedAdGivesAHeartAndSavesItsTimer() {
        var game = World();
        int hearts = Player.heart;
        game.Do("call HeartInfo.HeartStoreOpen");
        // Item 62 on the heart store is the free-heart ad; the OK below confirms watching it.
        Tap(game, Item(62), "ShowRewardedAdInFreeHeart");
        Ok(game);
        game.Wait(0.5f);
        Assert.Contains("[ads] AppLovin rewarded ad played", game.Output);
        Assert.Equal(hearts + 1, Player.heart);
        Assert.False(Player.isWatchAD);
        Assert.Empty(game.Errors);

        new GameHost(game.SaveFolder);
        Assert.False(Player.isWatchAD);
        // The timer is set about 30 minutes ahead. The range 29 to 30 leaves room for the time the
        // test itself takes.
        Assert.InRange((Player.adTimer - System.DateTime.Now).TotalMinutes, 29, 30);
    }

    [Fact]
    public void CharacterBoughtWithGemsIsSelected() {
        var game = World(gems: 120);
        game.Do("call WorldMenuController.Costume");
        CostumeItem charles = Object.FindObjectsOfType<CostumeItem>()
            .First(c => c.avatar.index == Envirement.CharacterInfo.CHAR_CHARLES);
        Tap(game, charles, "SetCheck");
        game.Do("call CostumeController.BuyBalloon");
        Assert.Contains("100", Text(Popup()));
        Ok(game);
        // 120 minus 100 leaves 20: the price shown in the popup is the price charged.
        Assert.Equal(20, Player.gem);
        Assert.Equal(Envirement.CharacterInfo.CHAR_CHARLES, Envirement.Instance.GetSelectAvatar().index);
        // the ability info: the air bag's row once, then a row per ability, each with its name as text
        game.Do("call CostumeController.OpenAbilityInfo");
        var texts = Object.FindObjectsOfType<AbilityInfoItem>().SelectMany(r => r.GetComponentsInChildren<UILabel>())
            .Select(l => l.text);
        // Only labels of 1 to 9 characters are kept, which drops the empty and the long texts.
        // They are then sorted, so the row order does not matter.
        Assert.Equal(new[] { "50", "Air Bag", "Speed" }, texts.Where(t => t.Length is > 0 and < 10).OrderBy(t => t));
        Assert.Empty(game.Errors);

        new GameHost(game.SaveFolder);
        Assert.True(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_CHARLES).isBuy);
        Assert.Equal(Envirement.CharacterInfo.CHAR_CHARLES, Envirement.Instance.GetSelectAvatar().index);
    }

    // Rule: the duty-free opened with the mileage unchanged shows no gain.
    [Fact]
    public void DutyFreeOpensWithoutAMileageGain() {
        var game = World(mileage: 30);
        game.Do("call WorldMenuController.DutyFree2");
        game.Wait(0.5f);
        Assert.False(Find<MileageInfo>().transform.Find("plus").gameObject.activeSelf);
    }

    [Fact]
    public void ShopOnlyCharacterOpensTheDutyFreePage() {
        var game = World();
        game.Do("call WorldMenuController.Costume");
        Tap(game, Object.FindObjectsOfType<CostumeItem>().First(c => c.avatar.index == Envirement.CharacterInfo.CHAR_PENGUIN),
            "SetCheck");
        game.Do("call CostumeController.OpenShop");
        DutyFreeController duty = Find<DutyFreeController>();
        Assert.Equal(DutyFreeController.Page.COSTUME, duty.page);
        Assert.Equal(2, duty.costumePage);
        Assert.Same(Find<CostumeController>(), duty.costume);
        Assert.Empty(game.Errors);
    }

    [Fact]
    public void SlotsAndAirUpgradeAreSaved() {
        var game = World(gems: 10);
        Player.AddItem(Envirement.ItemInfo.SHIELD, 1);
        Player.AddItem(Envirement.ItemInfo.RADAR, 1);
        game.Do("call WorldMenuController.MyBalloon");
        Slot(game, Envirement.ItemInfo.SHIELD);
        Slot(game, Envirement.ItemInfo.RADAR);
        // The slots hold the items' codes in the order they were tapped, with -1 for an empty
        // slot.
        Assert.Equal(new[] { 2, 4, -1, -1 }, Player.itemslot);
        // the shield is in its slot: none left to put in a second one
        Slot(game, Envirement.ItemInfo.SHIELD);
        Assert.Equal(new[] { 2, 4, -1, -1 }, Player.itemslot);

        game.Do("call MyBalloonController.OpenAirBuildUp");
        game.Do("call BuildUpController.StatusBuildUp");
        // The upgrade has an effect, so the test waits 2 seconds before reading the new values.
        game.Wait(2f);
        // The air upgrade takes all 10 gems and raises maxAir to 65.
        Assert.Equal(0, Player.gem);
        Assert.Equal(65, Player.maxAir);
        Assert.Empty(game.Errors);

        new GameHost(game.SaveFolder);
        Assert.Equal(65, Player.maxAir);
        Assert.Equal(new[] { 2, 4, -1, -1 }, Player.itemslot);
    }

    // The last upgrade closes its window and gives the focus back: the back key then closes My Balloon.
    [Fact]
    public void MaxUpgradeGivesTheFocusBack() {
        var game = World(gems: 30);
        // Water starts just below its cap, so this one upgrade is the last. The 3-second wait lets
        // the window close by itself.
        Player.SetMAxWater(9);
        Player.TutorialMyBalloon = 1;
        game.Do("call WorldMenuController.MyBalloon");
        game.Do("call MyBalloonController.OpenWaterBuildUp");
        game.Do("call BuildUpController.StatusBuildUp");
        game.Wait(3f);
        Assert.Null(Find<BuildUpController>());
        game.Do("key Escape");
        // One step lets the Escape key be handled before the check.
        game.Step();
        Assert.Null(Find<MyBalloonController>());
    }

    [Fact]
    public void PassportShowsTicketsAndBuysOneInTheDutyFree() {
        var game = World(gems: 30);
        game.Do("call WorldMenuController.Passport");
        Assert.Equal("x0", Find<PassportController>().GetComponentsInChildren<UILabel>(true).First(l => l.name == "ticket_count").text);
        game.Do("call PassportController.GoFreePassTicketShop");
        Assert.Equal(DutyFreeController.Page.TICKET, Find<DutyFreeController>().page);
        Tap(game, Item(29), "BuyOkEvent");
        Ok(game);
        game.Do("call DutyFreeController.Close");
        Assert.Equal(0, Player.gem);
        Assert.Equal("x1", Find<PassportController>().GetComponentsInChildren<UILabel>(true).First(l => l.name == "ticket_count").text);
        Assert.Empty(game.Errors);
    }

    [Fact]
    public void CrossPromotionOpensTheStoreAndRests30Minutes() {
        var game = World();
        // Three cross-promotion buttons show at first.
        Assert.Equal(3, Object.FindObjectsOfType<ZalnorelAdsButton>().Length);
        game.Do("call ZalnorelAdsButton.ClickEvent");
        Assert.Single(Engine.OpenedUrls, u => u.StartsWith("market://details?id=com."));
        // A click opens a market link and gives 1 gem. It removes that button and saves a timer
        // key starting with XLABTIMER.
        Assert.Equal(1, Player.gem);
        Assert.Equal(2, Object.FindObjectsOfType<ZalnorelAdsButton>().Length);
        Assert.Contains(Commands.SaveValues(), kv => kv.Key.StartsWith("XLABTIMER"));
        Assert.Empty(game.Errors);

        // After the reload, the saved timer still keeps the clicked button hidden.
        new GameHost(game.SaveFolder).Load("WorldMenu").Step();
        Assert.Equal(2, Object.FindObjectsOfType<ZalnorelAdsButton>().Length);
    }

    // Rules: too few gems or mileage, an owned character or a full capacity give the refusal, and nothing is spent.
    [Fact]
    public void RefusalsSpendNothing() {
        var game = World(gems: 2, mileage: 10);
        game.Do("call WorldMenuController.Store");
        Tap(game, Item(6), "BuyOkEvent");
        Assert.Contains("Insufficient Gem", Text(Popup()));
        // A refusal opens no item-store confirmation popup, only the warning. Its OK leads to the
        // gem store.
        Assert.Null(Object.FindObjectsOfType<PopupController>().FirstOrDefault(p => p.name.StartsWith("Popup_itemstore")));
        Ok(game);
        Assert.NotNull(Find<GemStoreController>());

        game.Do("call WorldMenuController.DutyFree2");
        game.Do("call DutyFreeController.OpenTicket");
        Tap(game, Item(29), "BuyOkEventMileage");
        Assert.Contains("Insufficient mileage", Text(Popup()));

        Player.gem = 500;
        Player.mileage = 500;
        // Owning that character makes the item 38 pack refused for both gems and mileage.
        Envirement.Instance.SetBuyAvatar(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PARAO));
        game.Do("call DutyFreeController.OpenCostume");
        Tap(game, Item(38), "BuyOkEvent2");
        Assert.Contains("Unavailable", Text(Popup()));
        Tap(game, Item(38), "BuyOkEventMileage2");
        Assert.Contains("Unavailable", Text(Popup()));
        // These capacities make item 34 refused as well.
        Player.SetMAxAir(110);
        Player.SetMAxWater(6);
        game.Do("call DutyFreeController.OpenMain");
        Tap(game, Item(34), "BuyOkEvent2");
        Assert.Contains("Unavailable", Text(Popup()));
        // Any delayed work is allowed to run before the check that nothing was spent.
        game.Wait(6f);
        Assert.Equal(500, Player.gem);
        Assert.Equal(500, Player.mileage);
        Assert.Equal(0, Envirement.Instance.GetTicket());
        Assert.Empty(game.Errors);
    }

    // Rule: a character pack grants the character (selected), its items and hearts, for gems or mileage.
    [Fact]
    public void CharacterPacksGrantTheCharacter() {
        var game = World(gems: 200, mileage: 200);
        int hearts = Player.heart;
        game.Do("call WorldMenuController.DutyFree2");
        game.Do("call DutyFreeController.OpenCostume");
        Tap(game, Item(40), "BuyOkEvent2");
        Ok(game);
        // The pack costs 150 gems: 200 leaves 50. It adds 14 magnets and 16 hearts and selects the
        // character.
        Assert.Equal(50, Player.gem);
        Assert.Equal(Envirement.CharacterInfo.CHAR_MOAI, Envirement.Instance.GetSelectAvatar().index);
        Assert.Equal(14, Player.GetItemCount(Envirement.ItemInfo.MAGNET));
        Assert.Equal(hearts + 16, Player.heart);
        Tap(game, Item(43), "BuyOkEventMileage2");
        Ok(game);
        // The mileage pack costs the full 200.
        Assert.Equal(0, Player.mileage);
        Assert.Equal(Envirement.CharacterInfo.CHAR_SNOWMAN, Envirement.Instance.GetSelectAvatar().index);
        Assert.Empty(game.Errors);
    }

    // Rule: each rewarded ad has its own timer (heart 30 min, gems 60 min); no ad ready gives the failure popup.
    [Fact]
    public void AdTimersAndNoAd() {
        var game = World();
        game.Do("call WorldMenuController.MyBalloon");
        game.Do("call MyBalloonController.OpenGemStore");
        Tap(game, Item(62), "ShowRewardedAdInFreeGem");
        Ok(game);
        game.Wait(0.5f);
        // The gem ad gives 2 gems and sets a 60-minute timer.
        Assert.Equal(2, Player.gem);
        Assert.InRange((Player.adTimerGem - System.DateTime.Now).TotalMinutes, 59, 60);
        Assert.True(Player.isWatchAD);
        // While the timer runs, a second tap opens no new popup.
        int popups = Object.FindObjectsOfType<PopupController>().Length;
        Tap(game, Item(62), "ShowRewardedAdInFreeGem");
        Assert.Equal(popups, Object.FindObjectsOfType<PopupController>().Length);

        // Both no-ad flags are static. The finally block clears them so later tests still get ads.
        Advertisement.NoAdAvailable = AppLovin.NoAdAvailable = true;
        try {
            Tap(game, Object.FindObjectsOfType<StoreItem>().Last(s => s.name == "FreeGem2"), "ShowRewardedAdInFreeGem2");
            Ok(game);
            // The failure popup comes only after a delay, so the test waits 3.5 seconds.
            game.Wait(3.5f);
            Assert.Contains("Failed to connect", Text(Popup()));
            Assert.Equal(2, Player.gem);
            // The flag is set even though the ad failed, and no gems are given.
            Assert.True(Player.isWatchADGem2);
        } finally {
            Advertisement.NoAdAvailable = AppLovin.NoAdAvailable = false;
        }
        Assert.Empty(game.Errors);
    }

    // Rule: freeing a slot moves the later items up; capacity stops at its limit and needs the gems.
    [Fact]
    public void SlotCompactionAndCapacityLimits() {
        var game = World(gems: 5);
        foreach (Envirement.ItemInfo i in new[] { Envirement.ItemInfo.BOOSTER, Envirement.ItemInfo.SHIELD, Envirement.ItemInfo.MAGNET })
            Player.AddItem(i, 1);
        game.Do("call WorldMenuController.MyBalloon");
        Slot(game, Envirement.ItemInfo.BOOSTER);
        Slot(game, Envirement.ItemInfo.SHIELD);
        Slot(game, Envirement.ItemInfo.MAGNET);
        game.Do("call MyBalloonController.PutItemSlot0");
        // Slots held [BOOSTER, 2, 5, -1]. Freeing slot 0 moves 2 and 5 up one place.
        Assert.Equal(new[] { 2, 5, -1, -1 }, Player.itemslot);

        game.Do("call MyBalloonController.OpenWaterBuildUp");
        game.Do("call BuildUpController.StatusBuildUp");
        // 5 gems are not enough for the water upgrade, so maxWater stays at 5.
        Assert.Contains("Insufficient Gem", Text(Popup()));
        Assert.Equal(5, Player.maxWater);
        Ok(game);
        Assert.NotNull(Find<GemStoreController>());

        Player.SetMAxWater(10);
        // At 10 water the cap is reached, and UpgradeWater refuses.
        Assert.False(Player.UpgradeWater());
        game.Do("call GemStoreController.Close");
        game.Do("call BuildUpController.Close");
        game.Do("call MyBalloonController.OpenWaterBuildUp");
        game.Step();
        // Opening the water upgrade at the cap opens no window.
        Assert.Null(Find<BuildUpController>());
        Assert.Empty(game.Errors);
    }
}

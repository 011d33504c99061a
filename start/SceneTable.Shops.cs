// The host's part, standing in for the shop screens' prefab files (there are none here): the gem, item and heart
// stores, the duty-free shop, costumes, My Balloon with its capacity upgrades, the passport, and the cross-promotion
// buttons. The goods are StoreItem children whose index picks their entry of Envirement.storeItemList:
// 0-5 and 63-68 gems for money, 6-11 / 17-22 / 23-28 items (x1, x6, x13), 12-16 hearts, 29 the free-pass ticket,
// 30-33 packages, 34-37 capacity packs, 38-61 character packs (two per character), 62 the empty entry that the
// rewarded-ad buttons sit on. Each good has the buttons its entry implies (Pays).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class SceneTable {
    static partial void Shops() {
        // Gems for money (billing), two free-gem ad buttons.
        Prefab("Game/UI/GemStore",
            Root("GemStore", null, typeof(InAppStoreController), typeof(GemStoreController))
                .Buttons("RestorePurchase", "Close")
                .With(Child("popup_parent", null))
                .Set("items", Child("items", null).With(Goods("GemStore", 0, 1, 2, 3, 4, 5, 63, 64, 65, 66, 67, 68)
                    .Concat(new[] { Good("FreeGem", 62, "GemStore"), Good("FreeGem2", 62, "GemStore") }).ToArray()))
                .Set("tutorial", Tutorial()));

        // Items for gems, three pages (x1, x6, x13).
        Prefab("Game/UI/ItemStore",
            Root("ItemStore", null, typeof(ItemStoreController)).Buttons("GoPrev", "GoNext", "Close")
                .Set("btn_prev", "@ItemStore/GoPrev").Set("btn_next", "@ItemStore/GoNext")
                .With(Child("popup_parent", null))
                .Set("itemPages",
                    Child("page0", null).With(Goods("ItemStore", 6, 7, 8, 9, 10, 11)),
                    Child("page1", null).With(Goods("ItemStore", 17, 18, 19, 20, 21, 22)).Off(),
                    Child("page2", null).With(Goods("ItemStore", 23, 24, 25, 26, 27, 28)).Off())
                .Set("item_list", new[] { 6, 7, 8, 9, 10, 11 }.Select(i => (object)("@ItemStore/page0/item" + i)).ToArray())
                .Set("maxPage", 3)
                .Set("tutorial", Tutorial()));

        // Hearts for gems, a free heart for an ad.
        Prefab("Game/UI/HeartStore",
            Root("HeartStore", null, typeof(HeartStoreController)).Buttons("Close")
                .Set("popup_parent", Child("popup_parent", null))
                .With(Goods("HeartStore", 12, 13, 14, 15, 16))
                .With(Good("FreeHeart", 62, "HeartStore"))
                .Set("tutorial", Tutorial()));

        // The duty-free shop. Its Init hands every StoreItem under it the shop's popup parent.
        Prefab("Game/UI/DutyFree",
            Root("DutyFree", null, typeof(DutyFreeController))
                .Buttons("OpenMain", "OpenTicket", "OpenCostume", "PrevCostume", "NextCostume", "Close")
                .Set("popup_parent", Child("popup_parent", null))
                .Set("pages",
                    Child("MAIN", null).With(Goods("DutyFree", 30, 31, 32, 33, 34, 35, 36, 37)),
                    Child("TICKET", null).With(Goods("DutyFree", 29)),
                    Child("COSTUME", null).With(
                        Child("costume0", null).With(Goods("DutyFree", 38, 39, 40, 41, 42, 43)),
                        Child("costume1", null).With(Goods("DutyFree", 44, 45, 46, 47, 48, 49)),
                        Child("costume2", null).With(Goods("DutyFree", 50, 51, 52, 53, 54, 55)),
                        Child("costume3", null).With(Goods("DutyFree", 56, 57, 58, 59, 60, 61))))
                .Set("costumePages", Enumerable.Range(0, 4).Select(i => (object)("@DutyFree/COSTUME/costume" + i)).ToArray())
                .Set("mileageinfo", Child("mileage", null, typeof(MileageInfo))
                    .Set("gemplusefflabel", Child("plus", null, typeof(UILabel), typeof(TweenPosition), typeof(TweenAlpha)).Off()))
                .Set("tutorial", Tutorial()));

        // The costume list, one row (a copy of tableItem, a button checking it) per character for sale. The
        // screens that open it (and My Balloon) set the references to themselves. The buy, change and shop buttons
        // are the objects SetBalloon shows for the checked character.
        Prefab("Game/UI/Costume",
            Root("Costume", null, typeof(CostumeController)).Buttons("BuyBalloon", "ChangeBalloon", "OpenShop",
                    "OpenAbilityInfo", "CloseAbilityInfo", "AvatarRandomAnimation", "Close")
                .Set("gemObject", "@Costume/BuyBalloon").Set("changeObject", "@Costume/ChangeBalloon")
                .Set("goShopObject", "@Costume/OpenShop")
                .Set("costumeTable", Child("table", null, typeof(UITable)))
                .Set("tableItem", Child("tableItem", null, typeof(CostumeItem)).Click("SetCheck", "trueValue"))
                .Set("costumes", 0)
                .Set("scrollObject", Child("scrollObject", null, typeof(UISprite)))
                .Set("scrollView", Child("scrollView", null, typeof(UIPanel)))
                .Set("ability", Abilities())
                .Set("avatarObj", Child("avatar", null, typeof(Animator)))
                .Set("abilityInfo", Child("abilityInfo", null).Off())
                .Set("ability_airbag", AbilityRow("ability_airbag"))
                .Set("ability_item", AbilityRow("ability_item").Off())
                .Set("list_abilityinfo", 0)
                .Empty("myballoon", "result", "h_result", "m_result")
                .Off("ability_airbag", "scrollviewCollider")
                .Set("tutorial", Tutorial()));

        // My Balloon (two paths load it), the item slots (a tap takes the item out) and the six items that go
        // into them.
        foreach (string path in new[] { "Game/UI/MyBalloon", "Game/UI/Myballoon" }) {
            Prefab(path,
                Root("MyBalloon", null, typeof(MyBalloonController)).Buttons("OpenGemStore", "OpenItemStore",
                        "OpenCostume", "OpenAirBuildUp", "OpenWaterBuildUp", "OpenAbilityInfo", "CloseAbilityInfo",
                        "AvatarRandomAnimation", "Close")
                    .Set("itemslot", Enumerable.Range(0, 4).Select(i =>
                        (object)Child("itemslot" + i, null, typeof(UISprite), typeof(UIButton))).ToArray())
                    .Set("ability", Abilities())
                    .Set("avatarObj", Child("avatar", null, typeof(Animator)))
                    .Set("abilityInfo", Child("abilityInfo", null).Off())
                    .Set("ability_airbag", AbilityRow("ability_airbag"))
                    .Set("ability_item", AbilityRow("ability_item").Off())
                    .Set("list_abilityinfo", 0)
                    .Empty("airbuildup", "result", "h_result", "m_result")
                    .Off("ability_airbag")
                    .With(System.Enum.GetNames(typeof(Envirement.ItemInfo)).Select(n =>
                        Child("item_" + n, null, typeof(MyBalloonItem)).Set("itemIndex", n).Set("myballoon", "@MyBalloon")
                        .Click("ClickItem")).ToArray())
                    .Set("tutorial", Tutorial()));
            Clicks(path, "itemslot0", "PutItemSlot0", "itemslot1", "PutItemSlot1", "itemslot2", "PutItemSlot2",
                "itemslot3", "PutItemSlot3");
        }
        Prefab("Game/UI/AirBuildUp", BuildUp("AirBuildUp", "AIR"));
        Prefab("Game/UI/WaterBuildUp", BuildUp("WaterBuildUp", "WATER"));

        // The passport, one visa page per area.
        Prefab("Game/UI/Passport",
            Root("Passport", null, typeof(PassportController)).Buttons("PrevVisaPage", "NextVisaPage",
                    "GoFreePassTicketShop", "GoDutiFree", "AvatarRandomAnimation", "Close")
                .Set("avatarObj", Child("avatar", null, typeof(Animator)))
                .Set("ability", Enumerable.Range(0, 3).Select(i => (object)Child("ability" + i, null, typeof(UISprite))).ToArray())
                .Set("visa", Enumerable.Range(0, 5).Select(i => (object)Child("visa" + i, null, typeof(VisaItem))).ToArray())
                .Set("tutorial", Tutorial()));
    }

    // The cross-promotion balloons (six other apps; the seventh address is this game, passIndex 0). The
    // controller shows up to three of them, each hidden for 30 minutes after a tap. The world map carries them.
    internal static Obj ZalnorelAds() {
        object[] sprites = Enumerable.Range(0, 7).Select(i => (object)("icon_app" + i)).ToArray();
        Obj[] buttons = Enumerable.Range(0, 6).Select(i => Child("ads" + i, null, typeof(ZalnorelAdsButton))
            .Set("_controller", "@ZalnorelAds").Set("passIndex", 0).Set("spriteNames", sprites)
            .Buttons("ClickEvent").Set("button", "@ZalnorelAds/ads" + i + "/ClickEvent")).ToArray();
        return Root("ZalnorelAds", null, typeof(ZalnorelAdsButtonController))
            .Set("list_ads", buttons.Select((b, i) => (object)("@ZalnorelAds/ads" + i)).ToArray())
            .Set("list_balloon", "@ZalnorelAds/ads0", "@ZalnorelAds/ads1", "@ZalnorelAds/ads2")
            .With(buttons);
    }

    // StoreItems for the given storeItemList indexes; their popups open under the screen's popup_parent.
    static Obj[] Goods(string screen, params int[] indexes) {
        return indexes.Select(i => Good("item" + i, i, screen)).ToArray();
    }

    static Obj Good(string name, int index, string screen) {
        return Child(name, null, typeof(StoreItem)).Set("index", index).Set("popup", "@" + screen + "/popup_parent")
            .Off("bestIcon", "hitIcon").Buttons(Pays(name, index));
    }

    // A good's buttons: its price in gems or money (the character and capacity packs: BuyOkEvent2) and in mileage
    // where its entry has one; on the empty entry, the rewarded ad its name says.
    static string[] Pays(string name, int index) {
        if (index == 62) return new[] { "ShowRewardedAdIn" + name };
        if (index >= 38 && index < 62) return new[] { "BuyOkEvent2", "BuyOkEventMileage2" };
        if (index >= 34 && index < 38) return new[] { "BuyOkEvent2" };
        if (index >= 29 && index < 34) return new[] { "BuyOkEvent", "BuyOkEventMileage" };
        return new[] { "BuyOkEvent" };
    }

    // First-visit help, shown by the screen's code: a tap on it goes on (where the screen set a next step), its close
    // button hides it.
    static Obj Tutorial() {
        return Child("tutorial", null, typeof(TutorialTextEditer)).Off().Click("Click").Buttons("Close");
    }

    // A row of the ability info: its name is a text in the player's language.
    static Obj AbilityRow(string name) {
        return Child(name, null, typeof(AbilityInfoItem))
            .Set("sprite_name", Child("name", null, typeof(LanguegeChange)).Empty("sprite_text"));
    }

    // The three ability rows of a character.
    static object[] Abilities() {
        return Enumerable.Range(0, 3).Select(i => (object)Child("ability" + i, null, typeof(AbilityUI))).ToArray();
    }

    static Obj BuildUp(string name, string type) {
        return Root(name, null, typeof(BuildUpController)).Buttons("StatusBuildUp", "Close").Set("type", type)
            .Set("effectPanel", Child("effect", null, typeof(UIPanel)))
            .Set("effectTS", Child("effectTS", null, typeof(TweenScale)));
    }
}

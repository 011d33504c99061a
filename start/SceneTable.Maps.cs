// The host's table, the maps' part: the world map (WorldMenu), the stage map (MainMenu), the Loading scene and the
// prefabs they open (unlock, exit, quest with its lucky wheel, promo popups, mission, stage buttons, stage info), with
// their buttons wired to the handlers the code implies.
using System;
using UnityEngine;

public static partial class SceneTable {
    static partial void Maps() {
        // The world map. The islands and the balloon sit on the map layer the finger drags; the five areas
        // first, then the event islands (Halloween 5, HappyLand 6), whose star and stage labels were left unset.
        Scene("WorldMenu", MainCamera(), MapUiRoot(), Sfx(), CanvasTag(), ZalnorelAds(),
            Root("WorldMenu", "HUDController", typeof(WorldMenuController), typeof(GemController),
                typeof(HeartController), typeof(AudioSource))
                .Buttons("Exit", "Store", "Passport", "MyBalloon", "Costume", "DutyFree2", "Option", "Quest", "Record",
                    "Achievement", "Mission", "NextArea", "PrevArea", "CloseHelp1", "CloseHelp2")
                .Set("btn_record", "@WorldMenu/Record").Set("achiButton", "@WorldMenu/Achievement")
                .Set("helperObject1", "@WorldMenu/CloseHelp1").Set("helperObject2", "@WorldMenu/CloseHelp2")
                .Set("AudioSource.clip", Bgm()).Set("AudioSource.loop", true)
                .Set("moveObject", Child("Map", null, typeof(DragController)).With(
                    Island(0, 200, -300), Island(1, 500, 100), Island(2, 800, 400), Island(3, 1000, -200),
                    Island(4, 1200, 300), Island(5, 300, 500).Empty("label_star", "label_stage").Click("HalloClickEvent"),
                    Island(6, 700, -500).Empty("label_star", "label_stage").Click("HappyClickEvent"), Character()))
                .Set("charPosList", "@WorldMenu/Map/Island0", "@WorldMenu/Map/Island1", "@WorldMenu/Map/Island2",
                    "@WorldMenu/Map/Island3", "@WorldMenu/Map/Island4", "@WorldMenu/Map/Island5",
                    "@WorldMenu/Map/Island6")
                .Set("character", "@WorldMenu/Map/Character")
                .Set("loading", Child("Loading", null, typeof(TweenAlpha)).Off())
                .Set("missionBalloon", Child("MissionBalloon", null, typeof(TweenAlpha)))
                .Set("tutorial", Child("Tutorial", null, typeof(TutorialTextEditer)).Buttons("Click"))
                .Set("geminfo", Child("GemInfo", null, typeof(GemInfo)))
                .Set("heartinfo", Child("HeartInfo", null, typeof(HeartInfo)).Click("HeartStoreOpen"))
                .Off("tutorial", "loading2", "helperObject1", "helperObject2"),
            // the far clouds shift a little as the map moves
            Root("Clouds", null, typeof(PerspectiveMovingSprite)).Set("parents", "@WorldMenu/Map")
                .Set("pminPos", "-1280,-800,0").Set("pmaxPos", "0,800,0").Set("minPos", "-100,-60,0")
                .Set("maxPos", "100,60,0").Set("horizon", true),
            Root("TopBar", null, typeof(WorldHelper)).Set("gem", "@WorldMenu/GemInfo").Set("heart", "@WorldMenu/HeartInfo"));

        // The stage map of the selected area. The stage path, its buttons and the balloon scroll together.
        Scene("MainMenu", MainCamera(), MapUiRoot(), Sfx(), CanvasTag(),
            Root("MainMenu", "HUDController", typeof(MainMenuController), typeof(GemController),
                typeof(HeartController), typeof(AudioSource))
                .Buttons("Paused", "Store", "MyBalloon", "Costume", "Passport", "Option", "Mission", "DutyFree2", "Quest",
                    "Record", "Achivement", "HelperClose")
                .Set("btn_record", "@MainMenu/Record").Set("achivButton", "@MainMenu/Achivement")
                .Set("missionButton", "@MainMenu/Mission").Set("helperObject", "@MainMenu/HelperClose")
                .Set("heartinfo", Child("HeartInfo", null, typeof(HeartInfo)).Click("HeartStoreOpen"))
                .Set("AudioSource.clip", Bgm()).Set("AudioSource.loop", true)
                .Set("dragList", Child("Stages", null, typeof(DragController))
                    .With(Child("Lines", null, typeof(LineController)), Child("Buttons", null), Character()))
                .Set("lines", "@MainMenu/Stages/Lines")
                .Set("buttons", "@MainMenu/Stages/Buttons")
                .Set("playCharacter", "@MainMenu/Stages/Character")
                .Set("aba", Child("Background", null, typeof(AlphaBlandAnimation))
                    .Set("beforeObjs", Child("Day", null, typeof(UISprite)))
                    .Set("afterObjs", Child("Night", null, typeof(UISprite)))
                    .Set("timer", 1))
                .With(Child("NightStars", null, typeof(StarController))
                    .With(Child("Star1", null, typeof(UISprite)), Child("Star2", null, typeof(UISprite))))
                .Off("loading", "dontCollider", "missionButton", "missionSprite", "missionGlow", "helperObject"));

        // Loading: its controller loads the scene booked in Envirement.nextSceneName.
        Scene("Loading", MainCamera(), UiRoot(),
            Root("Loading", null, typeof(LoadingController)));

        Prefab("Game/UI/Unlock", Root("Unlock", null, typeof(UnLockController)).Buttons("UnLock", "Close")
            .Set("btn", "@Unlock/UnLock"));
        Prefab("Game/UI/Exit", Root("Exit", null, typeof(ExitController)).Buttons("ExitStart", "ExitCancel"));
        // The daily quests; the lucky wheel is copied from its template.
        Prefab("Game/UI/Wheel", Root("Wheel", null, typeof(WheelController)).Buttons("Close").Set("btn_close", "@Wheel/Close"));
        Prefab("Game/UI/Quest", Root("Quest", null, typeof(QuestController)).Empty("wheel").Set("tutorial", Tutorial())
            .Buttons("Quest1Open", "Quest2Open", "Quest3Open", "Close"));
        Asset("Game/UI/Quest", typeof(QuestController), "wheel", "Game/UI/Wheel");
        Prefab("Game/UI/PopupAD_dutyfree", Root("PopupAD_dutyfree", null, typeof(PopADController)).Set("type", "TYPE_AD1")
            .Buttons("GoDutyFree", "DontShowToday", "Close"));
        Prefab("Game/UI/PopupAD_ticket", Root("PopupAD_ticket", null, typeof(PopADController)).Set("type", "TYPE_TICKET")
            .Buttons("GoDutyFreeTicket", "DontShowToday", "Close"));
        Prefab("Game/UI/popup_warning", Root("popup_warning", null, typeof(warningController)).Buttons("ExitObject"));
        // the mission window (its script is not among the game's files): Play starts the map's mission, Close closes it
        Prefab("Game/UI/Mission", Root("Mission", null, typeof(MissionWindow)).With(Child("PlayMission", null, typeof(UIButton)))
            .Buttons("Close"));
        Prefab("Game/UI/StageButton", Root("StageButton", null, typeof(StageButton), typeof(UIButton)).Click("IsSelect")
            .Set("_no", Child("No", null, typeof(UILabel)))
            .Set("_star", Child("Star1", null, typeof(UISprite)).Off(), Child("Star2", null, typeof(UISprite)).Off(),
                Child("Star3", null, typeof(UISprite)).Off()));
        // four item slots
        Prefab("Game/UI/StageInfo", Root("StageInfo", null, typeof(StageInfoController))
            .Set("addItemBtns", 4).Set("itemIcons", 4).Buttons("StageStart", "ItemSetting", "Close"));
    }

    // A prefab's field that points to another prefab (an asset, not a copy): set when the prefab is built.
    static void Asset(string path, Type component, string field, string assetPath) {
        After(path, go => Placeholders.Field(component, field).SetValue(go.GetComponent(component),
            Resources.Load(assetPath, typeof(GameObject))));
    }

    // One island button of the world map, at its place on the map.
    static Obj Island(int index, float x, float y) {
        return Child("Island" + index, null, typeof(IslandButton)).At(x, y).Off("infoObj").Click("ClickEvent");
    }

    // The maps' music: a blank clip, looping as menu music does.
    static AudioClip Bgm() { return (AudioClip)Resources.Load("Placeholders/bgm_menu", typeof(AudioClip)); }

    // Stands in for the Mission window's script: a prefab can't point into the scene, so its Play button is wired,
    // when the window opens, to PlayMission of the map's controller (found as the game finds it); Close destroys it.
    public class MissionWindow : MonoBehaviour {
        void Awake() {
            GameObject hud = GameObject.FindGameObjectWithTag("HUDController");
            MonoBehaviour map = hud.GetComponent<WorldMenuController>();
            if (map == null) map = hud.GetComponent<MainMenuController>();
            transform.Find("PlayMission").GetComponent<UIButton>().onClick.Add(new EventDelegate(map, "PlayMission"));
        }

        public void Close() { Destroy(gameObject); }
    }

    // The maps' UI root: NGUI's camera, one unit a pixel, and the background the finger drags the map on.
    static Obj MapUiRoot() {
        return Root("UI Root", null, typeof(UIRoot)).With(
            Child("Camera", null, typeof(Camera), typeof(UICamera)).Set("orthographic", true).Set("orthographicSize", 360),
            Child("TouchArea", "TouchInput", typeof(BoxCollider)).Set("size", "4000,4000,1"));
    }
}

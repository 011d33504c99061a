// The host's part for the event modes: the flight tutorial, the endless mission, the HappyLand 60-second event
// and the Halloween event - their scenes, tiles and the prefabs they load, as far as the code shows them.
// Positions are world units (the main camera at z -9 sees about 18 x 10.4 of them).
using System;
using UnityEngine;

public static partial class SceneTable {
    static partial void Events() {
        // The flight tutorial (Intro -> Tutorial -> WorldMenu).
        Scene("Tutorial", MainCamera(), UiRoot(), Sfx(), CanvasTag(),
            Root("GameController", "GameController", typeof(TutorialController))
                .Set("bgm", Child("BGM", null, typeof(AudioSource)))
                .Set("textediter", "@HUD/TextBox")
                // [0] the flower and the water drop, [1] the air drops shown from step 15
                .Set("EventObjects",
                    Child("FlowerArea", null).With(
                        EvTutorialFlower("Flower", -6f, -4f, 1),
                        EvDrop("Water", typeof(TutorialWaterItem), -3f, -1f)),
                    Child("AirArea", null).With(
                        EvDrop("Air1", typeof(TutorialAirItem), 6f, 0f),
                        EvDrop("Air2", typeof(TutorialAirItem), 6f, 1.2f)))
                // where the balloon must go: [0] the ground (steps 3 and 11), [1] right, [2] left, [3] up, [4] the air
                .Set("boxColliderList", EvZone("Ground", 0f, -4f, 20f, 2f), EvZone("Right", 7f, -2f, 5f, 6f),
                    EvZone("Left", -7f, -2f, 5f, 6f), EvZone("Up", 0f, 3.5f, 20f, 2f), EvZone("AirZone", 6f, 3.5f, 3f, 2f))
                .With(EvWall("Floor", 0f, -5f, 40f, 1f), EvWall("Ceiling", 0f, 6f, 40f, 1f),
                    EvWall("LeftWall", -10f, 0f, 1f, 20f), EvWall("RightWall", 10f, 0f, 1f, 20f)),
            Root("HUD", "HUDController", typeof(TutorialHUDController), typeof(GemController), typeof(HeartController))
                // the text box is the tap that goes on; its collider follows isClickEvent
                .With(Child("TextBox", null, typeof(TutorialTextEditer)).Buttons("Click")
                    .Set("textbox", "@HUD/TextBox/Click").Set("buttonCollider", "@HUD/TextBox/Click"))
                .Set("air", EvGauge("Air")).Set("water", EvGauge("Water"))
                .With(Child("MissionParent", null).With(EvMissionGauge("Mission")))
                .Set("mission", "@HUD/MissionParent/Mission")
                .Set("object_letsploat", EvFade("LetsFloat").Off())
                .Set("effects", Child("Effects", null, typeof(TweenPosition), typeof(TweenAlpha)).Off())
                .Set("textEffect", Child("TextEffect", null, typeof(UISprite)).Off())
                .Set("iconEffect", Child("IconEffect", null, typeof(UISprite)).Off())
                .Set("arrow", EvFade("Arrow")).Set("arrow_r", EvFade("ArrowR"))
                .Set("object_loading2", Child("Loading2", null).Off())
                .Set("pause", EvPause("Paused").Buttons("OpenWorldPopup")).Off("pause").Buttons("Pause", "PauseClose"),
            EvBalloon(typeof(TutorialBalloonController), 0f, 0f));
        // the pause window's close button resumes the tutorial through its HUD's PauseClose, as the window's Escape does
        AfterScene("Tutorial", () => Within(GameObject.Find("HUD"), "Paused", "PauseClose"));

        // The endless mission and the HappyLand event share their scene and controllers.
        Scene("InfinityFly_build", EvFlyScene("TYPE_INFINITY"));
        Scene("HappyFly_build", EvFlyScene("TYPE_HAPPY"));
        Prefab("Game/Mission/Point", Root("Point", null, typeof(InfinityFlyPoint), typeof(CircleCollider2D))
            .Set("isTrigger", true).Set("sprite", EvSprite("Sprite")));
        Prefab("Game/UI/MissionResult", Root("MissionResult", null, typeof(InfinityFlyResultController))
            .Set("loadObj", EvFade("Load").Off()).Set("avatarObj", Child("Avatar", null, typeof(Animator)))
            .Set("buttonObj", Child("Buttons", null)).Buttons("WorldMap", "Stage", "OpenMyballoon", "Restart")
            .Off("infoObj", "missionObj", "resultObj", "lightsObj", "rewardObj", "buttonObj"));
        After("Game/UI/MissionResult", go => Within(go, "Buttons", "WorldMap", "Stage", "OpenMyballoon", "Restart"));
        Prefab("Game/UI/HappyResult", Root("HappyResult", null, typeof(HappylandResultController))
            .Set("loadObj", EvFade("Load").Off()).Set("avatarObj", Child("Avatar", null, typeof(Animator)))
            .Set("buttonObj", Child("Buttons", null)).Buttons("WorldMap", "Restart")
            .Off("gameover", "rewardObj", "buttonObj"));
        After("Game/UI/HappyResult", go => Within(go, "Buttons", "WorldMap", "Restart"));
        // the world map's event windows; the runs' pause windows (Close resumes the run: the HUD's SetPlay)
        Prefab("Game/UI/Event", Root("Event", null, typeof(HalloEventController)).Buttons("Play", "Close"));
        Prefab("Game/UI/EventHappy", Root("EventHappy", null, typeof(HappyEventController)).Buttons("Play", "Close"));
        Prefab("Game/UI/MissionPaused", EvPause("MissionPaused").Buttons("Close", "OpenStagePopup", "OpenWorldPopup"));
        Prefab("Game/UI/HalloPaused", EvPause("HalloPaused").Buttons("Close", "OpenStagePopup", "OpenWorldPopup"));

        // The Halloween event, flying to the right.
        Scene("HalloFly_build", Root("CameraParent", null).With(
                Child("Main Camera", "MainCamera", typeof(Camera), typeof(AudioListener))),
            UiRoot(), Sfx(), CanvasTag(),
            Root("GameController", "GameController", typeof(HalloGameController), typeof(PrefabController), typeof(ShareSNS))
                .Buttons("ShareSns")
                .Set("tilegroup", Child("TileGroup", null))
                .Set("tileObjects", Child("TileObjects", null).With(
                    EvHalloTile("HalloTile0"),
                    EvHalloTile("HalloA1"), EvHalloTile("HalloA2"), EvHalloTile("HalloA3"), EvHalloTile("HalloA4"),
                    EvHalloTile("HalloB1"), EvHalloTile("HalloB2"), EvHalloTile("HalloB3"), EvHalloTile("HalloB4"),
                    EvHalloTile("HalloC1"), EvHalloTile("HalloC2"), EvHalloTile("HalloC3"), EvHalloTile("HalloC4"),
                    EvHalloTile("HalloD1"), EvHalloTile("HalloD2"), EvHalloTile("HalloD3"), EvHalloTile("HalloD4")))
                .Set("defaultTile", "@GameController/TileObjects/HalloTile0")
                .Set("TileGroupA", EvTiles("Hallo", "A")).Set("TileGroupB", EvTiles("Hallo", "B"))
                .Set("TileGroupC", EvTiles("Hallo", "C")).Set("TileGroupD", EvTiles("Hallo", "D"))
                .Set("TileList", 0)
                .Set("bgm", Child("BGM", null, typeof(AudioSource)))
                // the ghosts at the left edge: touching them empties the air
                .Set("deadGhost", Child("DeadGhost", "Object", typeof(HalloDeathGhostObject), typeof(BoxCollider2D))
                    .Set("isTrigger", true).Set("size", "2,12")
                    .With(Child("Ghost1", null, typeof(TweenScale)), Child("Ghost2", null, typeof(TweenScale))))
                .With(EvWall("Floor", 0f, -6f, 60f, 1f), EvWall("Ceiling", 0f, 6f, 60f, 1f)),
            EvHud(typeof(HalloHUDController)).Set("air", EvGauge("Air")),
            EvBalloon(typeof(HalloBalloonController), 0f, 0f));
        // the Halloween obstacles the data (Date/HalloFly_build) puts into the tiles, and what they spawn
        foreach (Type t in HalloObjects)
            Prefab("Game/Hallo/" + t.Name, EvHalloObject(t));
        // the death port's skull is gone when it has risen
        FinishedAt("Game/Hallo/HalloDeathPortObject", "Templates/SkullSmoke", "Templates/SkullSmoke", "DestroyObject");
        Prefab("Game/UI/HalloResult", Root("HalloResult", null, typeof(HalloResultController))
            .Set("loadObj", EvFade("Load").Off()).Set("avatarObj", Child("Avatar", null, typeof(Animator)))
            .Set("buttonObj", Child("Buttons", null)).Buttons("WorldMap", "Restart", "OpenMyballoon")
            .Off("gameover", "infoObj", "rewardObj", "buttonObj"));
        After("Game/UI/HalloResult", go => Within(go, "Buttons", "WorldMap", "Restart", "OpenMyballoon"));
    }

    // What the editor wires across a scene's objects, which the table's words don't reach: a change after each build.
    static void AfterScene(string scene, Action change) {
        Action build = Engine.Scenes[scene];
        Engine.Scenes[scene] = () => { build(); change(); };
    }

    // Buttons of a window (the Buttons word) that sit in a part of it shown later: moved there.
    static void Within(GameObject window, string part, params string[] buttons) {
        foreach (string b in buttons) window.transform.Find(b).SetParent(window.transform.Find(part), false);
    }

    // A pause window (as the stage's): its controller, the sound toggles it wires, the cover of its scene change.
    static Obj EvPause(string name) {
        return Child(name, null, typeof(PauseController)).Set("loadObj", EvFade("Load").Off())
            .Set("sfx", Toggle("SFX")).Set("bgm", Toggle("BGM"));
    }

    // The endless mission / HappyLand scene: tiles scroll down past the balloon; the bottom edge is deadly.
    static Obj[] EvFlyScene(string type) {
        Obj hud = EvHud(typeof(InfinityFlyHUDController))
            .Set("gem_happy", Child("GemHappy", null, typeof(UILabel)))
            .Set("gempiece_happy", EvFade("GemPieceHappy1"), EvFade("GemPieceHappy2"), EvFade("GemPieceHappy3"),
                EvFade("GemPieceHappy4"), EvFade("GemPieceHappy5"), EvFade("GemPieceHappy6"))
            .Set("label_gem_happy", EvEffect("LabelGemHappy"))
            .Set("infoUI", Child("InfoMission", null), Child("InfoHappy", null))
            .Set("bgPattern", EvPattern("Pattern0", 0), EvPattern("Pattern1", 2), EvPattern("Pattern2", 4),
                EvPattern("Pattern3", 5), EvPattern("Pattern4", 6));
        return new[] { MainCamera(), UiRoot(), Sfx(), CanvasTag(),
            Root("GameController", "GameController", typeof(InfinityFlyGameController), typeof(PrefabController), typeof(ShareSNS))
                .Buttons("ShareSns")
                .Set("game_type", type)
                .Set("tilegroup", Child("TileGroup", null))
                .Set("tileObjects", Child("TileObjects", null).With(
                    EvFlyTile("FlyTile0"),
                    EvFlyTile("FlyA1"), EvFlyTile("FlyA2"), EvFlyTile("FlyA3"), EvFlyTile("FlyA4"),
                    EvFlyTile("FlyB1"), EvFlyTile("FlyB2"), EvFlyTile("FlyB3"), EvFlyTile("FlyB4"),
                    EvFlyTile("FlyC1"), EvFlyTile("FlyC2"), EvFlyTile("FlyC3"), EvFlyTile("FlyC4"),
                    EvFlyTile("FlyD1"), EvFlyTile("FlyD2"), EvFlyTile("FlyD3"), EvFlyTile("FlyD4"),
                    EvFlyTile("FlyE1"), EvFlyTile("FlyE2"), EvFlyTile("FlyE3"), EvFlyTile("FlyE4")))
                .Set("defaultTile", "@GameController/TileObjects/FlyTile0")
                .Set("TileGroupA", EvTiles("Fly", "A")).Set("TileGroupB", EvTiles("Fly", "B"))
                .Set("TileGroupC", EvTiles("Fly", "C")).Set("TileGroupD", EvTiles("Fly", "D"))
                .Set("TileGroupE", EvTiles("Fly", "E"))
                .Set("TileList", 0)
                .Set("bgm", Child("BGM", null, typeof(AudioSource)))
                // the ceiling and the deadly floor, wider than any flight (the code moves only their height)
                .Set("collider_top", Child("Top", null, typeof(BoxCollider2D)).Set("size", "100000,1"))
                .Set("collider_bottom", Child("Bottom", "DeathCollider", typeof(BoxCollider2D)).Set("size", "100000,1")),
            hud,
            EvBalloon(typeof(InfinityFlyBalloonController), 0f, 0f) };
    }

    // "@GameController/TileObjects/<prefix><group>1..4"
    static object[] EvTiles(string prefix, string group) {
        object[] refs = new object[4];
        for (int i = 0; i < 4; i++) refs[i] = "@GameController/TileObjects/" + prefix + group + (i + 1);
        return refs;
    }

    // An endless-mission tile, its left edge at x -9.75 of the tile group: gem pieces and a heart shown when the game
    // asks; the air points come from the data (Date/InfinityFly_build).
    static Obj EvFlyTile(string name) {
        return Child(name, null, typeof(InfinityFlyBlock)).Set("height", 10.4f).Set("pointList", 0)
            .Set("gemPieceList", EvFlyGem(name + "Gem1", 6.75f, 2f), EvFlyGem(name + "Gem2", 12.75f, -2f))
            .Set("heartList", Child(name + "Heart", null, typeof(InfinityFlyHeart), typeof(CircleCollider2D))
                .At(9.75f, 4f).Set("isTrigger", true).Set("sprite", EvSprite("Sprite")));
    }

    static Obj EvFlyGem(string name, float x, float y) {
        return Child(name, null, typeof(InfinityFlyGemPiece), typeof(CircleCollider2D)).At(x, y)
            .Set("isTrigger", true).Set("sprites", EvSprite("Gem"), EvSprite("Glow"));
    }

    // A Halloween tile (width 20, its top-left corner at y 9.75 of the tile group): one air row of three drops of 10,
    // gem pieces and a heart shown when the game asks.
    static Obj EvHalloTile(string name) {
        return Child(name, null, typeof(HalloBlock)).Set("width", 20f).Set("objects", 0)
            .Set("airList", Child(name + "Airs", null, typeof(HalloAirTile)).With(
                EvHalloAir(name + "Air1", 6f, -9.75f), EvHalloAir(name + "Air2", 10f, -8.75f), EvHalloAir(name + "Air3", 14f, -10.75f)))
            .Set("gemPieceList", Child(name + "Gem", null, typeof(HalloGemPiece), typeof(CircleCollider2D))
                .At(8f, -7.75f).Set("isTrigger", true).Set("sprites", EvSprite("Gem"), EvSprite("Glow")))
            .Set("heartList", Child(name + "Heart", null, typeof(HalloHeart), typeof(CircleCollider2D))
                .At(12f, -11.75f).Set("isTrigger", true).Set("sprite", EvSprite("Sprite")));
    }

    static Obj EvHalloAir(string name, float x, float y) {
        return Child(name, null, typeof(HalloAirItem), typeof(CircleCollider2D), typeof(Animation)).At(x, y)
            .Set("isTrigger", true).Set("airCount", 10).Set("effobj", Child("Eff", null, typeof(TweenPosition), typeof(TweenAlpha)).Off());
    }

    // The Halloween obstacles placed into the tiles (Date/HalloFly_build).
    static readonly Type[] HalloObjects = {
        typeof(HalloBandegeObject), typeof(HalloBirdObject), typeof(HalloCanonObject), typeof(HalloDamageObject),
        typeof(HalloDeathPortObject), typeof(HalloDraculaObject), typeof(HalloFireObject), typeof(HalloFlowerObject),
        typeof(HalloForgeObject), typeof(HalloGhostObject), typeof(HalloGhostShipObject), typeof(HalloIcccleObject),
        typeof(HalloMonkeyObject), typeof(HalloMudWaterFallObject), typeof(HalloPumpkinObject), typeof(HalloSkeletonObject),
        typeof(HalloSpiderObject), typeof(HalloSpiderWebObject), typeof(HalloTissueObject), typeof(HalloTrapObject),
        typeof(HalloTreeObject), typeof(HalloVoltageStickObject), typeof(HalloWolfObject)
    };

    // An obstacle: its controller on a sprite with a trigger, the animation and tweens its code drives.
    static Obj EvHalloObject(Type t) {
        Obj o = Root(t.Name, "Object", t, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Animation), typeof(Animator),
                typeof(TweenScale), typeof(TweenAlpha), typeof(TweenPosition), typeof(TweenRotation))
            .Set("BoxCollider2D.isTrigger", true);
        if (t == typeof(HalloCanonObject))
            o.Set("skeletons", Child("Skeleton1", null, typeof(Animation)), Child("Skeleton2", null, typeof(Animation)))
                .Set("canonBody", Child("Body", null, typeof(TweenScale)))
                .Set("ball", Child("Ball", null, typeof(HalloCanonBallObject), typeof(Rigidbody2D), typeof(CircleCollider2D)).Off());
        if (t == typeof(HalloIcccleObject)) o = EvIcicle(t.Name);
        if (t == typeof(HalloWolfObject)) o.Set("icccles", EvIcicle("Icicle1"), EvIcicle("Icicle2"));
        // the death port lets a skull of smoke rise now and then; the skull bursts the balloon it touches
        if (t == typeof(HalloDeathPortObject))
            o.Set("skullsmoke", "@HalloDeathPortObject/Templates/SkullSmoke").With(Child("Templates", null).Off().With(
                Child("SkullSmoke", "Object", typeof(HalloSkullCloudObject), typeof(CircleCollider2D), typeof(SpriteRenderer),
                        typeof(TweenPosition), typeof(TweenAlpha))
                    .Set("isTrigger", true).Set("radius", 0.6f)
                    .Set("TweenPosition.to", "0,4,0").Set("TweenPosition.duration", 4f)
                    .Set("TweenAlpha.from", 1f).Set("TweenAlpha.to", 0f).Set("TweenAlpha.duration", 4f)
                    .Set("tp", "@HalloDeathPortObject/Templates/SkullSmoke")
                    .Set("tas", "@HalloDeathPortObject/Templates/SkullSmoke").Set("tss", 0)));
        if (t == typeof(HalloSpiderWebObject))
            o.Set("spider", Child("Spider", null, typeof(HalloSpiderObject), typeof(Animation), typeof(Animator)));
        if (t == typeof(HalloMudWaterFallObject))
            o.Set("redEye", EvFadeSprite("RedEye1"), EvFadeSprite("RedEye2"))
                .Set("mudBubble", Child("MudBubble", "Object", typeof(HalloOilObject), typeof(Rigidbody2D), typeof(CircleCollider2D),
                    typeof(SpriteRenderer), typeof(TweenScale)).Off()
                    .Set("ptc", Child("Particle", null, typeof(ParticleSystem))));
        return o;
    }

    // An icicle: a body held until it drops.
    static Obj EvIcicle(string name) {
        return Root(name, "Object", typeof(HalloIcccleObject), typeof(SpriteRenderer), typeof(PolygonCollider2D),
            typeof(Rigidbody2D), typeof(Animation)).Set("PolygonCollider2D.isTrigger", true).Set("isKinematic", true);
    }

    static Obj EvFadeSprite(string name) { return Child(name, null, typeof(SpriteRenderer), typeof(TweenAlpha)); }

    // The balloon: a light body with some drag, on the "Balloon" layer.
    static Obj EvBalloon(Type controller, float x, float y) {
        Obj o = Root("BalloonController", "balloon", controller, typeof(Rigidbody2D), typeof(CircleCollider2D),
                typeof(Animator), typeof(SpriteRenderer), typeof(RageConstraint), typeof(TweenScale), typeof(TweenAlpha))
            .Layer("Balloon").At(x, y)
            .Set("gravityScale", 0.2f).Set("drag", 1f)
            .Set("airbubble1", Child("AirBubble", null, typeof(TweenPosition), typeof(TweenAlpha)))
            .Set("effectObject", Child("Effects", null))
            .Set("Follower", Child("Follower", null));
        if (typeof(BalloonController).IsAssignableFrom(controller))
            o.Set("airEffect", Child("AirEffect", null, typeof(ParticleSystem)))
                .Set("waterEffect", Child("WaterEffect", null, typeof(ParticleSystem)));
        return o;
    }

    // The HUD of the endless and Halloween runs.
    static Obj EvHud(Type controller) {
        return Root("HUD", "HUDController", controller, typeof(GemController), typeof(HeartController)).Buttons("Pause")
            .Set("object_letsploat", EvFade("LetsFloat").Off())
            .Set("gempiece", EvFade("GemPiece1"), EvFade("GemPiece2"), EvFade("GemPiece3"), EvFade("GemPiece4"),
                EvFade("GemPiece5"), EvFade("GemPiece6"))
            .Set("label_gem", EvEffect("LabelGem")).Set("label_point", EvEffect("LabelPoint"))
            .Set("arrow", EvFade("Arrow")).Set("arrow_r", EvFade("ArrowR"));
    }

    // A tutorial flower needing `water` drops; clearing it drops a tile box.
    static Obj EvTutorialFlower(string name, float x, float y, int water) {
        return Child(name, "flower", typeof(TutorialFlowerObject), typeof(CircleCollider2D), typeof(Animation)).At(x, y)
            .Set("isTrigger", true).Set("needWater", water)
            .Set("word", Child("Word", null, typeof(SpriteCount)).Set("countObjects", 0)
                .Set("spriteobj", Child("Digit", null, typeof(SpriteRenderer)).Off()))
            .Set("wordRScale", Child("WordScale", null, typeof(TweenScale)))
            .Set("sound_trigger", Child("Sona", null, typeof(TriggerCheck), typeof(CircleCollider2D))
                .Set("CircleCollider2D.isTrigger", true).Set("radius", 3f).Set("layer", "Balloon"))
            .Set("list_eventObjs", Child("TileBox", null, typeof(TileBox), typeof(TweenScale), typeof(BoxCollider2D)).At(0f, 4f));
    }

    static Obj EvDrop(string name, Type item, float x, float y) {
        return Child(name, null, item, typeof(CircleCollider2D), typeof(Animation)).At(x, y)
            .Set("isTrigger", true).Set("effobj", Child("Eff", null, typeof(TweenPosition), typeof(TweenAlpha)).Off());
    }

    // A trigger zone the tutorial waits for the balloon in.
    static Obj EvZone(string name, float x, float y, float w, float h) {
        return Child(name, null, typeof(BoxCollider2D), typeof(TriggerCheck)).At(x, y)
            .Set("isTrigger", true).Set("size", w + "," + h).Set("layer", "Balloon");
    }

    static Obj EvWall(string name, float x, float y, float w, float h) {
        return Child(name, null, typeof(BoxCollider2D)).At(x, y).Set("size", w + "," + h);
    }

    // An air or water gauge of a HUD.
    static Obj EvGauge(string name) {
        return Child(name, null, typeof(AirWaterController)).Set("labelEffect", EvEffect("Effect").Off());
    }

    static Obj EvMissionGauge(string name) {
        return Child(name, null, typeof(MissionRound)).Set("isTutorial", true)
            .Set("bg", EvFade("Bg")).Set("spriteNumber", EvFade("Number"))
            .Set("sprite_icon", Child("Icon", null, typeof(UISprite), typeof(TweenAlpha), typeof(TweenRotation)));
    }

    static Obj EvPattern(string name, int state) {
        return Child(name, null, typeof(BackgroundPatternEffect)).Set("state", state).Set("list_firework", 0)
            .Set("patterns", Child("Pattern", null, typeof(UISprite), typeof(FireWorkObject)).Off(),
                Child("Pattern2", null, typeof(UISprite)).Off());
    }

    static Obj EvFade(string name) { return Child(name, null, typeof(TweenAlpha)); }
    static Obj EvEffect(string name) { return Child(name, null, typeof(UILabel), typeof(TweenPosition), typeof(TweenAlpha)); }
    static Obj EvSprite(string name) { return Child(name, null, typeof(SpriteRenderer), typeof(TweenPosition), typeof(TweenAlpha)); }
}

// The host's part for the event modes (issue 7): the flight tutorial, the endless mission, the HappyLand 60-second event
// and the Halloween event - their scenes, tiles and the prefabs they load, as far as the code shows them.
// Positions are world units (the main camera at z -9 sees about 18 x 10.4 of them).
using System;
using UnityEngine;

public static partial class SceneTable {
    static partial void Events() {
        // J2: the flight tutorial (Intro -> Tutorial -> WorldMenu).
        Scene("Tutorial", MainCamera(), UiRoot(), Sfx(), CanvasTag(),
            Root("GameController", "GameController", typeof(TutorialController))
                .Set("bgm", Child("BGM", null, typeof(AudioSource)))
                .Set("textediter", "@HUD/TextBox")
                // [0] the flower and the water drop, [1] the air drops shown from step 15
                .Set("EventObjects",
                    Child("FlowerArea", null).With(
                        TutorialFlower("Flower", -6f, -4f, 1),
                        Drop("Water", typeof(TutorialWaterItem), -3f, -1f)),
                    Child("AirArea", null).With(
                        Drop("Air1", typeof(TutorialAirItem), 6f, 2.5f),
                        Drop("Air2", typeof(TutorialAirItem), 6f, 3.5f)))
                // where the balloon must go: [0] the ground (steps 3 and 11), [1] right, [2] left, [3] up, [4] the air
                .Set("boxColliderList", Zone("Ground", 0f, -4f, 6f, 2f), Zone("Right", 6f, -3f, 3f, 4f),
                    Zone("Left", -6f, -3f, 3f, 4f), Zone("Up", 0f, 3f, 6f, 2f), Zone("AirZone", 6f, 3f, 3f, 3f))
                .With(Wall("Floor", 0f, -5f, 40f, 1f), Wall("Ceiling", 0f, 6f, 40f, 1f),
                    Wall("LeftWall", -10f, 0f, 1f, 20f), Wall("RightWall", 10f, 0f, 1f, 20f)),
            Root("HUD", "HUDController", typeof(TutorialHUDController), typeof(GemController), typeof(HeartController))
                .With(Child("TextBox", null, typeof(TutorialTextEditer)))
                .Set("air", Gauge("Air")).Set("water", Gauge("Water"))
                .With(Child("MissionParent", null).With(MissionGauge("Mission")))
                .Set("mission", "@HUD/MissionParent/Mission")
                .Set("object_letsploat", Fade("LetsFloat").Off())
                .Set("effects", Child("Effects", null, typeof(TweenPosition), typeof(TweenAlpha)).Off())
                .Set("textEffect", Child("TextEffect", null, typeof(UISprite)).Off())
                .Set("iconEffect", Child("IconEffect", null, typeof(UISprite)).Off())
                .Set("arrow", Fade("Arrow")).Set("arrow_r", Fade("ArrowR"))
                .Set("object_loading2", Child("Loading2", null).Off())
                .Off("pause"),
            Balloon(typeof(TutorialBalloonController), 0f, 0f));
        Prefab("Game/Effectes/get_flower_01", Root("get_flower_01", null, typeof(ParticleSystem)));
        for (int i = 2; i <= 5; i++)
            Prefab("Game/Effectes/gitter_flower_0" + i, Root("gitter_flower_0" + i, null, typeof(ParticleSystem)));

        // J20, J21: the endless mission and the HappyLand event share their scene and controllers.
        Scene("InfinityFly_build", FlyScene("TYPE_INFINITY"));
        Scene("HappyFly_build", FlyScene("TYPE_HAPPY"));
        Prefab("Game/Mission/Point", Root("Point", null, typeof(InfinityFlyPoint), typeof(CircleCollider2D))
            .Set("isTrigger", true).Set("sprite", Sprite("Sprite")));
        Prefab("Game/UI/MissionResult", Root("MissionResult", null, typeof(InfinityFlyResultController))
            .Set("loadObj", Fade("Load").Off()).Set("avatarObj", Child("Avatar", null, typeof(Animator)))
            .Off("infoObj", "missionObj", "resultObj", "lightsObj", "rewardObj", "buttonObj"));
        Prefab("Game/UI/HappyResult", Root("HappyResult", null, typeof(HappylandResultController))
            .Set("loadObj", Fade("Load").Off()).Set("avatarObj", Child("Avatar", null, typeof(Animator)))
            .Off("gameover", "rewardObj", "buttonObj"));

        // J22: the Halloween event, flying to the right.
        Scene("HalloFly_build", Root("CameraParent", null).With(
                Child("Main Camera", "MainCamera", typeof(Camera), typeof(AudioListener))),
            UiRoot(), Sfx(), CanvasTag(),
            Root("GameController", "GameController", typeof(HalloGameController), typeof(PrefabController))
                .Set("tilegroup", Child("TileGroup", null))
                .Set("tileObjects", Child("TileObjects", null).With(
                    HalloTile("HalloTile0"),
                    HalloTile("HalloA1"), HalloTile("HalloA2"), HalloTile("HalloA3"), HalloTile("HalloA4"),
                    HalloTile("HalloB1"), HalloTile("HalloB2"), HalloTile("HalloB3"), HalloTile("HalloB4"),
                    HalloTile("HalloC1"), HalloTile("HalloC2"), HalloTile("HalloC3"), HalloTile("HalloC4"),
                    HalloTile("HalloD1"), HalloTile("HalloD2"), HalloTile("HalloD3"), HalloTile("HalloD4")))
                .Set("defaultTile", "@GameController/TileObjects/HalloTile0")
                .Set("TileGroupA", Tiles("Hallo", "A")).Set("TileGroupB", Tiles("Hallo", "B"))
                .Set("TileGroupC", Tiles("Hallo", "C")).Set("TileGroupD", Tiles("Hallo", "D"))
                .Set("TileList", 0)
                .Set("bgm", Child("BGM", null, typeof(AudioSource)))
                // the ghosts at the left edge: touching them empties the air
                .Set("deadGhost", Child("DeadGhost", "Object", typeof(HalloDeathGhostObject), typeof(BoxCollider2D))
                    .Set("isTrigger", true).Set("size", "2,12")
                    .With(Child("Ghost1", null, typeof(TweenScale)), Child("Ghost2", null, typeof(TweenScale))))
                .With(Wall("Floor", 0f, -6f, 60f, 1f), Wall("Ceiling", 0f, 6f, 60f, 1f)),
            Hud(typeof(HalloHUDController)).Set("air", Gauge("Air")),
            Balloon(typeof(HalloBalloonController), 0f, 0f));
        Prefab("Game/UI/HalloResult", Root("HalloResult", null, typeof(HalloResultController))
            .Set("loadObj", Fade("Load").Off()).Set("avatarObj", Child("Avatar", null, typeof(Animator)))
            .Off("gameover", "infoObj", "rewardObj", "buttonObj"));
    }

    // The endless mission / HappyLand scene: tiles scroll down past the balloon; the bottom edge is deadly.
    static Obj[] FlyScene(string type) {
        Obj hud = Hud(typeof(InfinityFlyHUDController))
            .Set("gem_happy", Child("GemHappy", null, typeof(UILabel)))
            .Set("gempiece_happy", Fade("GemPieceHappy1"), Fade("GemPieceHappy2"), Fade("GemPieceHappy3"),
                Fade("GemPieceHappy4"), Fade("GemPieceHappy5"), Fade("GemPieceHappy6"))
            .Set("label_gem_happy", Effect("LabelGemHappy"))
            .Set("infoUI", Child("InfoMission", null), Child("InfoHappy", null))
            .Set("bgPattern", Pattern("Pattern0", 0), Pattern("Pattern1", 2), Pattern("Pattern2", 4),
                Pattern("Pattern3", 5), Pattern("Pattern4", 6));
        return new[] { MainCamera(), UiRoot(), Sfx(), CanvasTag(),
            Root("GameController", "GameController", typeof(InfinityFlyGameController), typeof(PrefabController))
                .Set("game_type", type)
                .Set("tilegroup", Child("TileGroup", null))
                .Set("tileObjects", Child("TileObjects", null).With(
                    FlyTile("FlyTile0"),
                    FlyTile("FlyA1"), FlyTile("FlyA2"), FlyTile("FlyA3"), FlyTile("FlyA4"),
                    FlyTile("FlyB1"), FlyTile("FlyB2"), FlyTile("FlyB3"), FlyTile("FlyB4"),
                    FlyTile("FlyC1"), FlyTile("FlyC2"), FlyTile("FlyC3"), FlyTile("FlyC4"),
                    FlyTile("FlyD1"), FlyTile("FlyD2"), FlyTile("FlyD3"), FlyTile("FlyD4"),
                    FlyTile("FlyE1"), FlyTile("FlyE2"), FlyTile("FlyE3"), FlyTile("FlyE4")))
                .Set("defaultTile", "@GameController/TileObjects/FlyTile0")
                .Set("TileGroupA", Tiles("Fly", "A")).Set("TileGroupB", Tiles("Fly", "B"))
                .Set("TileGroupC", Tiles("Fly", "C")).Set("TileGroupD", Tiles("Fly", "D"))
                .Set("TileGroupE", Tiles("Fly", "E"))
                .Set("TileList", 0)
                .Set("bgm", Child("BGM", null, typeof(AudioSource)))
                .Set("collider_top", Child("Top", null, typeof(BoxCollider2D)).Set("size", "40,1"))
                .Set("collider_bottom", Child("Bottom", "DeathCollider", typeof(BoxCollider2D)).Set("size", "40,1")),
            hud,
            Balloon(typeof(InfinityFlyBalloonController), 0f, 0f) };
    }

    // "@GameController/TileObjects/<prefix><group>1..4"
    static object[] Tiles(string prefix, string group) {
        object[] refs = new object[4];
        for (int i = 0; i < 4; i++) refs[i] = "@GameController/TileObjects/" + prefix + group + (i + 1);
        return refs;
    }

    // An endless-mission tile, its left edge at x -9.75 of the tile group: gem pieces and a heart shown when the game
    // asks; the air points come from the data (Date/InfinityFly_build).
    static Obj FlyTile(string name) {
        return Child(name, null, typeof(InfinityFlyBlock)).Set("height", 10.4f).Set("pointList", 0)
            .Set("gemPieceList", FlyGem(name + "Gem1", 6.75f, 2f), FlyGem(name + "Gem2", 12.75f, -2f))
            .Set("heartList", Child(name + "Heart", null, typeof(InfinityFlyHeart), typeof(CircleCollider2D))
                .At(9.75f, 4f).Set("isTrigger", true).Set("sprite", Sprite("Sprite")));
    }

    static Obj FlyGem(string name, float x, float y) {
        return Child(name, null, typeof(InfinityFlyGemPiece), typeof(CircleCollider2D)).At(x, y)
            .Set("isTrigger", true).Set("sprites", Sprite("Gem"), Sprite("Glow"));
    }

    // A Halloween tile (width 20, its top-left corner at y 9.75 of the tile group): one air row of three drops,
    // gem pieces and a heart shown when the game asks.
    static Obj HalloTile(string name) {
        return Child(name, null, typeof(HalloBlock)).Set("width", 20f).Set("objects", 0)
            .Set("airList", Child(name + "Airs", null, typeof(HalloAirTile)).With(
                HalloAir(name + "Air1", 6f, -9.75f), HalloAir(name + "Air2", 10f, -8.75f), HalloAir(name + "Air3", 14f, -10.75f)))
            .Set("gemPieceList", Child(name + "Gem", null, typeof(HalloGemPiece), typeof(CircleCollider2D))
                .At(8f, -7.75f).Set("isTrigger", true).Set("sprites", Sprite("Gem"), Sprite("Glow")))
            .Set("heartList", Child(name + "Heart", null, typeof(HalloHeart), typeof(CircleCollider2D))
                .At(12f, -11.75f).Set("isTrigger", true).Set("sprite", Sprite("Sprite")));
    }

    static Obj HalloAir(string name, float x, float y) {
        return Child(name, null, typeof(HalloAirItem), typeof(CircleCollider2D), typeof(Animation)).At(x, y)
            .Set("isTrigger", true).Set("effobj", Child("Eff", null, typeof(TweenPosition), typeof(TweenAlpha)).Off());
    }

    // The balloon: a light body with some drag, on the "Balloon" layer.
    static Obj Balloon(Type controller, float x, float y) {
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
    static Obj Hud(Type controller) {
        return Root("HUD", "HUDController", controller, typeof(GemController), typeof(HeartController))
            .Set("object_letsploat", Fade("LetsFloat").Off())
            .Set("gempiece", Fade("GemPiece1"), Fade("GemPiece2"), Fade("GemPiece3"), Fade("GemPiece4"),
                Fade("GemPiece5"), Fade("GemPiece6"))
            .Set("label_gem", Effect("LabelGem")).Set("label_point", Effect("LabelPoint"))
            .Set("arrow", Fade("Arrow")).Set("arrow_r", Fade("ArrowR"));
    }

    // A tutorial flower needing `water` drops; clearing it drops a tile box.
    static Obj TutorialFlower(string name, float x, float y, int water) {
        return Child(name, "flower", typeof(TutorialFlowerObject), typeof(CircleCollider2D), typeof(Animation)).At(x, y)
            .Set("isTrigger", true).Set("needWater", water)
            .Set("word", Child("Word", null, typeof(SpriteCount)).Set("countObjects", 0)
                .Set("spriteobj", Child("Digit", null, typeof(SpriteRenderer)).Off()))
            .Set("wordRScale", Child("WordScale", null, typeof(TweenScale)))
            .Set("sound_trigger", Child("Sona", null, typeof(TriggerCheck), typeof(CircleCollider2D))
                .Set("isTrigger", true).Set("radius", 3f).Set("layer", "Balloon"))
            .Set("list_eventObjs", Child("TileBox", null, typeof(TileBox), typeof(TweenScale), typeof(BoxCollider2D)).At(0f, 1f));
    }

    static Obj Drop(string name, Type item, float x, float y) {
        return Child(name, null, item, typeof(CircleCollider2D), typeof(Animation)).At(x, y)
            .Set("isTrigger", true).Set("effobj", Child("Eff", null, typeof(TweenPosition), typeof(TweenAlpha)).Off());
    }

    // A trigger zone the tutorial waits for the balloon in.
    static Obj Zone(string name, float x, float y, float w, float h) {
        return Child(name, null, typeof(BoxCollider2D), typeof(TriggerCheck)).At(x, y)
            .Set("isTrigger", true).Set("size", w + "," + h).Set("layer", "Balloon");
    }

    static Obj Wall(string name, float x, float y, float w, float h) {
        return Child(name, null, typeof(BoxCollider2D)).At(x, y).Set("size", w + "," + h);
    }

    // An air or water gauge of a HUD.
    static Obj Gauge(string name) {
        return Child(name, null, typeof(AirWaterController)).Set("labelEffect", Effect("Effect").Off());
    }

    static Obj MissionGauge(string name) {
        return Child(name, null, typeof(MissionRound)).Set("isTutorial", true)
            .Set("bg", Fade("Bg")).Set("spriteNumber", Fade("Number"))
            .Set("sprite_icon", Child("Icon", null, typeof(UISprite), typeof(TweenAlpha), typeof(TweenRotation)));
    }

    static Obj Pattern(string name, int state) {
        return Child(name, null, typeof(BackgroundPatternEffect)).Set("state", state).Set("list_firework", 0)
            .Set("patterns", Child("Pattern", null, typeof(UISprite), typeof(FireWorkObject)).Off(),
                Child("Pattern2", null, typeof(UISprite)).Off());
    }

    static Obj Fade(string name) { return Child(name, null, typeof(TweenAlpha)); }
    static Obj Effect(string name) { return Child(name, null, typeof(UILabel), typeof(TweenPosition), typeof(TweenAlpha)); }
    static Obj Sprite(string name) { return Child(name, null, typeof(SpriteRenderer), typeof(TweenPosition), typeof(TweenAlpha)); }
}

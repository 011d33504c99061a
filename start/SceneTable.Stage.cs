// The host's table for playing a stage: the stage_build scene (camera rig, balloon, HUD with its gauges and
// item slots, game controller), the in-stage prefabs the stage data names (items, flowers, obstacles, ground), the
// effects the stage code loads, and the pause, game-over, result and indicator windows.
using System;
using UnityEngine;

public static partial class SceneTable {
    // The areas' own objects, one file a part (SceneTable.<Part>.cs): each part's prefabs and the stages that hold them.
    static partial void Temple();
    static partial void Desert();
    static partial void Jungle();
    static partial void Forest();
    static partial void Ice();
    static partial void Works();
    static partial void Street();
    static partial void Park();
    static partial void Sky();

    static partial void Stage() {
        Scene("stage_build", UiRoot(), Sfx(), CanvasTag(),
            Root("CameraParent", null).With(MainCamera()),
            Root("GameController", "GameController", typeof(GameController), typeof(PrefabController), typeof(ShareSNS))
                .Set("flowers", 0).Set("area1_tiles", 0).Set("area2_tiles", 0).Set("area3_tiles", 0)
                .Set("area4_tiles", 0).Set("area5_tiles", 0)
                .Buttons("ShareSns"),   // the HUD's share button
            StageHud(),
            StageBalloon());

        // The windows of the stage.
        Prefab("Game/UI/Paused", PauseWindow("Paused"));
        Prefab("Game/UI/GameOver", Root("GameOver", null, typeof(GameOverController))
            .Set("loadObj", Tween("Load").Off())
            .Set("avatarObj", Child("Avatar", null, typeof(Animator)))
            .Set("lightning_glow", Child("LightningGlow", null, typeof(UISprite), typeof(TweenAlpha)))
            .Set("lightning1", Tween("Lightning1")).Set("lightning2", Tween("Lightning2"))
            // the continue buttons and the row of the others, shown once the effect ends (or a tap skips it)
            .Buttons("SpendGem", "ContinueFree")
            .Set("continueBtn", "@GameOver/SpendGem").Set("continueBtn_free", "@GameOver/ContinueFree")
            .Set("buttons", Child("Buttons", null)
                .With(WindowButton("WorldMap"), WindowButton("Stage"), WindowButton("OpenReStartPopup"))));
        Clicks("Game/UI/GameOver", "Buttons/WorldMap", "WorldMap", "Buttons/Stage", "Stage",
            "Buttons/OpenReStartPopup", "OpenReStartPopup");
        Prefab("Game/UI/Result", Root("Result", null, typeof(ResultController))
            .Set("loadObj", Tween("Load").Off())
            .Set("avatarObj", Child("Avatar", null, typeof(Animator)))
            .Set("buttons", Child("Buttons", null).With(WindowButton("WorldMap"), WindowButton("Stage"),
                WindowButton("MyBalloon"), WindowButton("ReStart"), WindowButton("NextStage")))
            .Set("button_list", "@Result/Buttons/WorldMap", "@Result/Buttons/Stage", "@Result/Buttons/MyBalloon",
                "@Result/Buttons/ReStart", "@Result/Buttons/NextStage"));
        Clicks("Game/UI/Result", "Buttons/WorldMap", "WorldMap", "Buttons/Stage", "Stage",
            "Buttons/MyBalloon", "OpenMyballoon", "Buttons/ReStart", "ReStart", "Buttons/NextStage", "NextStage");
        Prefab("Game/UI/Indicator", Root("Indicator", "Indicator", typeof(IndicatorController)));
        // the result's "My Balloon" button asks for this spelling
        Engine.Prefabs["Game/UI/Myballoon"] = () => Engine.Prefabs["Game/UI/MyBalloon"]();

        // Effects the stage code loads.
        Prefab("Game/Effectes/get_flower_01", Root("get_flower_01", null, typeof(ParticleSystem), typeof(NcDetachObject))
            .Set("m_LinkGameObject", Child("Link", null, typeof(ParticleSystem))));
        // a flower's glitter: one burst that removes itself; the flower, not yet watered, starts the next
        for (int i = 2; i <= 5; i++)
            Prefab("Game/Effectes/gitter_flower_0" + i, Root("gitter_flower_0" + i, null, typeof(ParticleSystem),
                typeof(ParticleSelfDestroy)).Set("loop", false).Set("duration", 2f));

        // The stage's own objects (the names the stage data under Resources/Date uses).
        Prefab("Game/Stage/AirItem", AirItem("AirItem", 5));
        Prefab("Game/Stage/WaterItem", Root("WaterItem", "Item", typeof(WaterItem), typeof(SpriteRenderer),
                typeof(Animation), typeof(CircleCollider2D))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 0.6f)
            .Set("effobj", Child("Effect", null, typeof(TweenAlpha), typeof(TweenPosition)).Off())
            .Set("sprites", "@WaterItem"));
        Prefab("Game/Stage/GemItem", Gem("GemItem"));
        // free items found in the stage: used at once, no slot spent
        foreach (string item in new[] { "AIR_CHARGER", "BOOSTER", "SHIELD", "TIMESTOP", "RADAR", "MAGNET" })
            Prefab("Game/Stage/Reward_" + item, FoundItem(item));
        // an item box (kept at random): touched, it opens and lifts out one of the found items (or air), which can be
        // taken once the lift ends
        Prefab("Game/Stage/ItemBox", Root("ItemBox", null, typeof(ItemBox), typeof(Animator), typeof(BoxCollider2D))
            .Set("isTrigger", true).Set("size", "1.2,1.2")
            .Set("spawner", Child("Spawner", null, typeof(TweenPosition), typeof(TweenScale))
                .Set("TweenPosition.to", "0,1.5,0").Set("TweenPosition.duration", 0.5f).Set("TweenPosition.m_enabled", false)
                .Set("TweenScale.from", "0.5,0.5,1").Set("TweenScale.duration", 0.5f).Set("TweenScale.m_enabled", false))
            .Set("rewards", FoundItem("AIR_CHARGER").Off(), FoundItem("BOOSTER").Off(), FoundItem("SHIELD").Off(),
                FoundItem("TIMESTOP").Off(), FoundItem("RADAR").Off(), FoundItem("MAGNET").Off(), Gem("Gem").Off())
            .Set("defaultreward", AirItem("Air", 5, "ItemBox/Air").Off()));
        Finished("Game/Stage/ItemBox", "Spawner", "TriggerEventFinish");
        Prefab("Game/Stage/Flower", Flower("Flower", 2));
        Prefab("Game/Stage/Flower3", Flower("Flower3", 3));
        // obstacles: thorns hurt, stones kill, electric wires hold, fire hurts, ice freezes, drums spill oil, missiles hurt
        Prefab("Game/Stage/Thorn", Obstacle("Thorn", typeof(DamageObject)));
        Prefab("Game/Stage/Stone", Obstacle("Stone", typeof(DamageObject)).Set("isDeath", true));
        Prefab("Game/Stage/Electric", Obstacle("Electric", typeof(DamageObject)).Set("isShock", true).Set("shockTime", 2f));
        Prefab("Game/Stage/Fire", Obstacle("Fire", typeof(FireObject), typeof(Animation)).Set("CircleCollider2D.isTrigger", true));
        Prefab("Game/Stage/IceFire", Root("IceFire", "Object", typeof(IceFireObject), typeof(Animation), typeof(CircleCollider2D))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 0.8f));
        // an oil drum: touched, it tips over and drops oil from its spout for a while
        Prefab("Game/Stage/Drum", Root("Drum", "Object", typeof(DrumObject), typeof(Animation), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "1.2,1.6")
            .Set("drumCollider", "@Drum")
            .Set("spawnerObject", Child("Spawner", null)).Set("oil", "@Drum/Templates/Oil")
            .Off("oilFloor")
            .With(Child("Templates", null).Off().With(
                Child("Oil", null, typeof(OilObject), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpriteRenderer),
                        typeof(TweenScale))
                    .Set("radius", 0.3f).Set("ptc", Child("Splash", null, typeof(ParticleSystem))))));
        Prefab("Game/Stage/MissileBox", Root("MissileBox", "Object", typeof(MissileBoxObject), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "6,6")
            .Set("missiles", Missile("Missile1"), Missile("Missile2"), Missile("Missile3")));
        // the excavator drives from its start to its end, swings its arm (which hurts) and drives back
        Prefab("Game/Stage/Excavator", Root("Excavator", "Object", typeof(ExcavatorObject), typeof(Rigidbody2D))
            .Set("isKinematic", true)
            .Set("start", Child("Start", null)).Set("end", Child("End", null))
            .Set("excavator", Child("Body", null, typeof(SpriteRenderer)).With(
                Child("Arm", null, typeof(BoxCollider2D)).Set("isTrigger", true).Set("size", "2,0.5")))
            .Set("arm", "@Excavator/Body/Arm")
            .Set("wheel1", Child("Wheel1", null, typeof(TweenRotation))).Set("wheel2", Child("Wheel2", null, typeof(TweenRotation))));
        // a trap: the balloon flying over its range sets it off after its wait; its body hurts on touch
        Prefab("Game/Stage/Trap", Root("Trap", "Object", typeof(TrapObject), typeof(Animation), typeof(BoxCollider2D),
                typeof(CircleCollider2D), typeof(SpriteRenderer))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "2,6").Set("BoxCollider2D.offset", "0,3")
            .Set("CircleCollider2D.radius", 0.7f)
            .Set("ptc", Child("Spark", null, typeof(ParticleSystem))));
        // a bird: the balloon flying near wakes it; it chases the balloon a while, hurts on touch, and flies home
        Prefab("Game/Stage/Bird", Root("Bird", "Object", typeof(BirdObject), typeof(Animation), typeof(CircleCollider2D),
                typeof(BoxCollider2D), typeof(SpriteRenderer))
            .Set("CircleCollider2D.isTrigger", true).Set("CircleCollider2D.radius", 3f).Set("BoxCollider2D.size", "1,0.8"));
        // a mouse: runs to and fro along the floor of its area, and after the balloon while it flies over
        Prefab("Game/Stage/Mouse", Root("Mouse", "Object", typeof(MouseObject), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "6,6").Set("BoxCollider2D.offset", "0,3")
            .Set("moveArea", "@Mouse")
            .Set("mouseTrans", Child("Body", null, typeof(Animation), typeof(SpriteRenderer)))
            .Set("mouseAni", "@Mouse/Body"));
        // a tornado: drifts by the data's offset over its time, spinning, a solid body in the way
        Prefab("Game/Stage/Tonado", Root("Tonado", "Object", typeof(TonadoObject), typeof(SpriteRenderer), typeof(TweenPosition),
                typeof(TweenScale), typeof(CircleCollider2D))
            .Set("CircleCollider2D.radius", 1f).Set("effects", Child("Dust", null, typeof(ParticleSystem))));
        // a hammer: the balloon in its range makes it swing from its start angle to its end angle and back; the head hurts
        Prefab("Game/Stage/Hammer", Root("Hammer", "Object", typeof(HammerObject), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "5,5")
            .Set("hammerTrans", Child("Arm", null).With(
                Obstacle("Head", typeof(DamageObject)).At(0f, 2f).Set("CircleCollider2D.radius", 0.6f))));
        // a bumper car: drives to and fro along the floor of its area
        Prefab("Game/Stage/Bumpercar", Root("Bumpercar", "Object", typeof(BumpercarObject), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "8,4").Set("BoxCollider2D.offset", "0,2")
            .Set("moveArea", "@Bumpercar")
            .Set("carTrans", Child("Car", null, typeof(SpriteRenderer), typeof(BoxCollider2D)).Set("BoxCollider2D.size", "1.5,1"))
            .Set("stick", Child("Stick", null, typeof(TweenRotation)))
            .Set("effect", Child("Effect", null, typeof(TweenAlpha), typeof(TweenScale)))
            .Set("ptc", Child("Spark", null, typeof(ParticleSystem))));
        // a hurdle: its bar turns by its angle at its speed after each wait, a solid bar in the way
        Prefab("Game/Stage/Hurdle", Root("Hurdle", "Object", typeof(HurdleObject))
            .Set("rotateTrans", Child("Bar", null, typeof(SpriteRenderer), typeof(BoxCollider2D)).Set("BoxCollider2D.size", "0.4,4")));
        // a helper's range: when the balloon flies in, the HUD's helper crosses the sky and parachutes drop gifts
        Prefab("Game/Stage/Helper", Root("Helper", null, typeof(Helper))
            .Set("triggers", Child("Range", null, typeof(TriggerCheck), typeof(BoxCollider2D))
                .Set("layer", "Balloon").Set("BoxCollider2D.isTrigger", true).Set("size", "3,8"))
            .Set("helpItems", Gift("Gift1").At(-1f, 6f), Gift("Gift2").At(1f, 7f)));
        // the ground under every stage: floor, ceiling and side walls
        for (int a = 1; a <= 5; a++)
            for (int s = 1; s <= 10; s++)
                Prefab(string.Format("Stage Date/{0}{1:00}_build_SDate", a, s), Root("Ground", null).With(
                    Wall("Floor", "15,-6", "60,1"), Wall("Ceiling", "15,9", "60,1"),
                    Wall("LeftWall", "-10,1.5", "1,16"), Wall("RightWall", "40,1.5", "1,16")));
        Temple(); Desert(); Jungle(); Forest(); Ice(); Works(); Street(); Park(); Sky();
    }

    // The balloon: body, collider, look, the camera rig following it, the effects it shows and the magnet's reach.
    static Obj StageBalloon() {
        return Root("BalloonController", "balloon", typeof(BalloonController), typeof(Rigidbody2D), typeof(CircleCollider2D),
                typeof(SpriteRenderer), typeof(Animator), typeof(RageConstraint), typeof(TweenScale), typeof(TweenAlpha))
            .Layer("Balloon")
            .Set("Rigidbody2D.bodyMass", 0.2f).Set("drag", 2f).Set("radius", 0.5f)
            .Set("collider", "@BalloonController").Set("Follower", "@CameraParent")
            // notes the balloon against the ground (a rock rolling onto it there crushes it)
            .Set("tileCheck", Child("TileCheck", null, typeof(TriggerCheck), typeof(CircleCollider2D))
                .Set("layer", "Tile").Set("CircleCollider2D.isTrigger", true).Set("radius", 0.7f))
            .Set("magnetTrigger", Child("MagnetTrigger", null, typeof(MagnetController), typeof(CircleCollider2D))
                .Set("CircleCollider2D.isTrigger", true).Set("radius", 3f).Off())
            .Set("airbubble1", Child("AirBubble", null, typeof(TweenPosition), typeof(TweenAlpha)))
            .Set("effectObject", Child("Effects", null))
            .Set("countEffect", "@BalloonController/Templates/CountEffect")
            .Set("chargerEffect", "@BalloonController/Templates/ChargerEffect")
            .Set("speedUpEffect", "@BalloonController/Templates/SpeedUpEffect")
            .Set("shieldEffect", "@BalloonController/Templates/ShieldEffect")
            .Set("timestopEffect", "@BalloonController/Templates/TimeStopEffect")
            .Set("magnetEffect", "@BalloonController/Templates/MagnetEffect")
            .Set("radarEffect", "@BalloonController/Templates/RadarEffect")
            .Set("airEffect", Child("AirEffect", null, typeof(ParticleSystem)))
            .Set("waterEffect", Child("WaterEffect", null, typeof(ParticleSystem)))
            .Off("frozenSprite", "cementSprite", "shockSprite", "airbubbleAlort")
            // what the balloon copies (prefabs in the editor): kept under an inactive holder
            .With(Child("Templates", null).Off().With(
                Child("CountEffect", null, typeof(SpriteCount), typeof(TweenPosition))
                    .Set("spriteobj", Child("Number", null, typeof(SpriteRenderer)).Off()),
                Child("ChargerEffect", null, typeof(Animator)),
                Child("SpeedUpEffect", null, typeof(Animator), typeof(SpeedEffect)).Set("sprite", 16)
                    .Set("balloonGlow", Child("Glow", null, typeof(SpriteRenderer))),
                Child("ShieldEffect", null, typeof(Animator)),
                Child("TimeStopEffect", null, typeof(Animator)),
                Child("MagnetEffect", null, typeof(Animator)),
                Child("RadarEffect", null, typeof(Animator), typeof(RadarController))));
    }

    // The HUD: gauges, timer, mission round, arrows, item slots, helpers, and the parents of the windows.
    static Obj StageHud() {
        return Root("HUD", "HUDController", typeof(HUDController), typeof(GemController), typeof(HeartController))
            .Empty("gameover")
            .Set("object_letsploat", Tween("LetsFloat").Off())
            .Set("effects", Child("ItemEffect", null, typeof(TweenPosition), typeof(TweenAlpha)).Off())
            .Set("textEffect", Child("ItemText", null, typeof(UISprite)).Off())
            .Set("iconEffect", Child("ItemIcon", null, typeof(UISprite)).Off())
            .Set("air", Gauge("air")).Set("water", Gauge("water"))
            .Set("bg_day", Child("bg_day", null, typeof(UISprite))).Set("bg_night", Child("bg_night", null, typeof(UISprite)))
            .Set("arrow", Tween("arrow")).Set("arrow_r", Tween("arrow_r"))
            .Set("mission", Child("mission", null, typeof(MissionRound))
                .Set("bg", Tween("bg"))
                .Set("sprite_icon", Child("icon", null, typeof(UISprite), typeof(TweenAlpha), typeof(TweenRotation))))
            .Set("itemSlot", Child("ItemSlot", null, typeof(ItemSlotController)).Set("items", 0)
                .Set("itemList", SlotItem("AIR_CHARGER"), SlotItem("BOOSTER"), SlotItem("SHIELD"), SlotItem("TIMESTOP"),
                    SlotItem("RADAR"), SlotItem("MAGNET")))
            // the pause button; the first-play helpers, each tapped to close
            .Buttons("Pause", "HelperClose1", "HelperClose2").Set("helperObject1", "@HUD/HelperClose1")
            .Set("helperObject2", "@HUD/HelperClose2")
            .Off("helperObject1", "helperObject2", "warning_obj");
    }

    static Obj SlotItem(string item) {
        return Child("Item_" + item, null, typeof(GameItem)).Set("item", item).Click("OnClicked").Off();
    }

    // An air or water gauge: the bar, the count and the "+n" label it copies.
    static Obj Gauge(string name) {
        return Child(name, null, typeof(AirWaterController))
            .Set("labelEffect", Child("labelEffect", null, typeof(UILabel), typeof(TweenPosition), typeof(TweenAlpha)).Off());
    }

    static Obj Tween(string name) { return Child(name, null, typeof(TweenAlpha)); }
    static Obj WindowButton(string name) { return Child(name, null, typeof(UIButton)); }

    // The pause window: sound toggles (their code wires them), stage number, buttons.
    static Obj PauseWindow(string name) {
        return Root(name, null, typeof(PauseController))
            .Set("loadObj", Tween("Load").Off())
            .Set("sfx", Child("SFX", null, typeof(UIButton), typeof(UISprite), typeof(ToggleButton)))
            .Set("bgm", Child("BGM", null, typeof(UIButton), typeof(UISprite), typeof(ToggleButton)))
            .Set("clouds", 2)
            .Buttons("Close", "OpenWorldPopup", "OpenStagePopup", "OpenReStartPopup");
    }

    // A free item found in the stage: used at once, no slot spent.
    static Obj FoundItem(string item) {
        return Root("Reward_" + item, "Item", typeof(GameRewardItem), typeof(SpriteRenderer), typeof(CircleCollider2D))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 0.6f).Set("type", item);
    }

    // A prefab whose tween on the child at `path` calls, at its end, `method` of the game's component on the object at
    // `target` ("" for the prefab's root): the tween's On Finished list, set in the editor.
    static void FinishedAt(string prefab, string path, string target, string method) {
        After(prefab, go => {
            Transform t = target == "" ? go.transform : go.transform.Find(target);
            MonoBehaviour mb = null;
            foreach (MonoBehaviour m in t.GetComponents<MonoBehaviour>())
                if (m.GetType().Assembly == typeof(Logo).Assembly) { mb = m; break; }
            go.transform.Find(path).GetComponent<UITweener>().onFinished.Add(new EventDelegate(mb, method));
        });
    }

    // A prefab whose children's position tweens, when they end, call methods of the script on its root (the tweens'
    // On Finished lists, set in the editor): pairs of child name and method name.
    static void Finished(string prefab, params string[] pairs) {
        After(prefab, go => {
            MonoBehaviour target = go.GetComponent<MonoBehaviour>();
            for (int i = 0; i < pairs.Length; i += 2)
                go.transform.Find(pairs[i]).GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(target, pairs[i + 1]));
        });
    }

    static Obj Gem(string name) {
        return Root(name, "Item", typeof(GemItem), typeof(SpriteRenderer), typeof(CircleCollider2D))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 0.6f).Set("gem", 1)
            .Set("CountEffect", Child("CountEffect", null, typeof(SpriteCount), typeof(TweenPosition))
                .Set("spriteobj", Child("Number", null, typeof(SpriteRenderer)).Off()).Off());
    }

    static Obj AirItem(string name, int air, string path = null) {
        return Root(name, "Item", typeof(AirItem), typeof(SpriteRenderer), typeof(Animation), typeof(CircleCollider2D))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 0.6f).Set("airCount", air)
            .Set("effobj", Child("Effect", null, typeof(TweenAlpha), typeof(TweenPosition)).Off())
            .Set("sprites", "@" + (path ?? name));
    }

    // A flower that needs `water` drops: its trigger, the "need n" word, the sound range, and the air it gives back.
    static Obj Flower(string name, int water) {
        return Root(name, null, typeof(FlowerController), typeof(Animation), typeof(CircleCollider2D))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 1f).Set("needWater", water).Set("list_eventObjs", 0)
            .Set("word", Child("Word", null, typeof(SpriteCount))
                .Set("spriteobj", Child("Number", null, typeof(SpriteRenderer)).Off()))
            .Set("effect", Child("Effect", null, typeof(Animation)))
            .Set("sound_trigger", Child("SoundTrigger", null, typeof(TriggerCheck), typeof(CircleCollider2D))
                .Set("layer", "Balloon").Set("CircleCollider2D.isTrigger", true).Set("radius", 4f))
            .Set("airObject", Child("Air", "Item", typeof(AirItem), typeof(SpriteRenderer), typeof(Animation),
                    typeof(CircleCollider2D), typeof(TweenPosition), typeof(TweenScale))
                .Set("CircleCollider2D.isTrigger", true).Set("radius", 0.6f).Set("airCount", 10).Set("isDelay", true)
                .Set("effobj", Child("Effect", null, typeof(TweenAlpha), typeof(TweenPosition)).Off())
                .Set("sprites", "@" + name + "/Air").Off());
    }

    // An obstacle the game controller starts and stops (tag "Object") with a solid round body.
    static Obj Obstacle(string name, params Type[] types) {
        Type[] all = new Type[types.Length + 2];
        types.CopyTo(all, 0);
        all[types.Length] = typeof(CircleCollider2D);
        all[types.Length + 1] = typeof(SpriteRenderer);
        return Root(name, "Object", all).Set("CircleCollider2D.radius", 0.7f);
    }

    // A gift under a parachute: falls slowly once the helper lets it go, a random item for the balloon.
    static Obj Gift(string name) {
        return Child(name, "Object", typeof(HelpItem), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(TweenRotation))
            .Set("isKinematic", true).Set("gravityScale", 0.2f).Set("drag", 1f).Set("CircleCollider2D.isTrigger", true)
            .Set("radius", 0.6f)
            .Set("parachuit", Child("Parachute", null, typeof(TweenScale)));
    }

    static Obj Missile(string name) {
        return Child(name, "Object", typeof(MissileObject), typeof(CircleCollider2D), typeof(SpriteRenderer))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 0.3f);
    }

    static Obj Wall(string name, string pos, string size) {
        return Child(name, null, typeof(BoxCollider2D)).Layer("Tile").Set("size", size).Set("offset", pos);
    }
}

// The host's table for the ice area's objects (area 3): penguins, the reward places (ice hall, whale, the area's
// reward), snowman, statue, harp, icicles, yeti, mammoth, seals and the trees, placed in stages 3-1, 3-2, 3-4 to 3-10.
// Where the editor's animator clips key the scripts' fields (no state machine runs here), the clip stand-ins
// (ClipKeys, ClipClock) take the animator's trigger and key them as the clip would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class SceneTable {
    static partial void Ice() {
        // a penguin: walks to and fro across its area (at the data's speed, penguin:<speed>); the balloon in the area
        // ahead of it makes it slide at the balloon, which hurts on touch
        Prefab("Game/Stage/Penguin", Root("Penguin", "Object", typeof(PenguinObject), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "8,3").Set("BoxCollider2D.offset", "0,1")
            .Set("penguinObj", Child("Body", null, typeof(SpriteRenderer), typeof(Animator), typeof(TriggerCheck))
                .Set("layer", "Balloon"))
            .Set("penguinAni", "@Penguin/Body").Set("col", "@Penguin/Body")
            .Set("polygon_col", "@Penguin/Shapes/Stand", "@Penguin/Shapes/Slide")
            // the two outlines the body's collider takes: standing, and lying on its belly
            .With(Child("Shapes", null).Off().With(
                Child("Stand", null, typeof(PolygonCollider2D)).Set("path", "-0.4,-0.5", "0.4,-0.5", "0.4,0.5", "-0.4,0.5"),
                Child("Slide", null, typeof(PolygonCollider2D)).Set("path", "-0.6,-0.5", "0.6,-0.5", "0.6,0", "-0.6,0"))));

        // the reward places: the balloon near shows the "!" a while; in the switch with the air or water asked it
        // pays, and the reward (most often an air drop, else a free item or a gem) rises from the spawner, to be
        // taken once the rise ends
        // an ice hall (asks 1 water): the bears stand up, the hearts fly, the fish turns
        Prefab("Game/Stage/Icehall", IceReward("Icehall", typeof(Icehall), 0, 1)
            .Set("bearbabyAni", Child("BearBaby", null, typeof(SpriteRenderer), typeof(Animator)))
            .Set("bearAni", Child("Bear", null, typeof(SpriteRenderer), typeof(Animator)))
            .Set("fishAni", Child("Fish", null, typeof(SpriteRenderer), typeof(Animator)))
            .Set("hearts", Child("Heart1", null, typeof(Animator)), Child("Heart2", null, typeof(Animator))));
        IceRewardLinks("Game/Stage/Icehall");
        // a whale (asks 5 air): its reward clip runs the reward's timer up before the item rises
        Prefab("Game/Stage/SeaWhale", IceReward("SeaWhale", typeof(SeaWhale), 5, 0)
            .With(Child("Body", null, typeof(SpriteRenderer), typeof(Animator), typeof(ClipClock))
                .Set("ClipClock.flag", "isReward").Set("ClipClock.field", "anitimer").Set("ClipClock.script", "@SeaWhale"))
            .Set("ani", "@SeaWhale/Body").Set("particle", Child("Spout", null, typeof(ParticleSystem))));
        IceRewardLinks("Game/Stage/SeaWhale");
        // the area's reward (asks 2 water): an animal by its object, whose light goes out once the reward is taken
        Prefab("Game/Stage/Area3Reward", IceReward("Area3Reward", typeof(Area3Reward), 0, 2)
            .Set("animalAni", Child("Animal", null, typeof(SpriteRenderer), typeof(Animator)))
            .Set("objectAni", Child("Object", null, typeof(SpriteRenderer), typeof(Animator)))
            .Set("heartAni", Child("Heart", null, typeof(Animator)))
            .Set("light", Child("Light", null, typeof(SpriteRenderer))));
        IceRewardLinks("Game/Stage/Area3Reward");

        // a snowman: the balloon bumping its head knocks the head (and the hat) loose; they fall off its solid body
        Prefab("Game/Stage/Iceman", Root("Iceman", "Object", typeof(IcemanObject), typeof(SpriteRenderer), typeof(BoxCollider2D))
            .Set("BoxCollider2D.size", "1.4,1.4")
            .Set("headObject", Child("Head", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D),
                    typeof(BoxCollider2D), typeof(TriggerCheck)).At(0f, 1.2f)
                .Set("isKinematic", true).Set("CircleCollider2D.radius", 0.5f)
                .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "1.2,1.2").Set("layer", "Balloon"))
            .Set("hatObject", Child("Hat", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D)).At(0f, 1.9f)
                .Set("isKinematic", true).Set("size", "0.8,0.4")));
        // an ice statue: the balloon in its range lights its eyes; then it breathes ice in front of it for three
        // seconds, which freezes the balloon in it
        Prefab("Game/Stage/IceStatue", Root("IceStatue", "Object", typeof(IceStatueObject), typeof(SpriteRenderer),
                typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "7,4").Set("BoxCollider2D.offset", "-2.5,1")
            .Set("ice", Child("Ice", null, typeof(SpriteRenderer), typeof(TweenAlpha), typeof(BoxCollider2D), typeof(TriggerCheck))
                .At(-2.5f, 0.5f).Set("TweenAlpha.m_enabled", false).Set("TweenAlpha.from", 0f).Set("TweenAlpha.to", 1f)
                .Set("BoxCollider2D.isTrigger", true).Set("size", "3,2").Set("layer", "Balloon"))
            .Set("trigger", "@IceStatue/Ice")
            .Set("redEye", Child("RedEye", null, typeof(SpriteRenderer)).Set("color", "1,1,1,0"))
            .Set("mouse", Child("Mouth", null, typeof(SpriteRenderer)))
            .Set("ptc", Child("Breath", null, typeof(ParticleSystem))));
        // an ice harp: the balloon staying in its range makes it play; after a second it sends three spirits at the
        // balloon, again every five seconds while the balloon stays; a spirit hurts on touch
        Prefab("Game/Stage/IceHarp", Root("IceHarp", "Object", typeof(IceHarpObject), typeof(SpriteRenderer), typeof(Animation),
                typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "8,7").Set("BoxCollider2D.offset", "0,2")
            .Set("_ani", "@IceHarp").Set("spawner", Child("Spawner", null).At(0f, 1.5f))
            .Set("shot_ptc", Child("Shot", null, typeof(ParticleSystem))).Set("ptc", Child("Glow1", null, typeof(ParticleSystem)))
            .Set("ptc2", Child("Glow2", null, typeof(ParticleSystem)))
            .Set("spirit", Child("Spirit", "Object", typeof(SpiritObject), typeof(SpriteRenderer), typeof(TweenScale),
                    typeof(CircleCollider2D)).Off()
                .Set("CircleCollider2D.isTrigger", true).Set("radius", 0.4f)));
        // a sea elephant: the balloon in its range makes it jump; its landing (a second into its jump) shakes the icicles off
        // the ceiling above, which hurt on touch and hang back after five seconds
        Prefab("Game/Stage/Seeele", Root("Seeele", "Object", typeof(SeeeleObject), typeof(SpriteRenderer), typeof(Animator),
                typeof(ClipKeys), typeof(BoxCollider2D))
            .Set("ClipKeys.animator", "@Seeele").Set("ClipKeys.starts", "isJump").Set("ClipKeys.keyTime", 1f)
            .Set("ClipKeys.length", 1.5f).Set("ClipKeys.target", "@Seeele").Set("ClipKeys.flag", "isDrop")
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "6,4").Set("BoxCollider2D.offset", "0,1.5")
            .Set("icccles", IceIcicle("Icicle1", -2f, 12.3f), IceIcicle("Icicle2", 0f, 12.3f), IceIcicle("Icicle3", 2f, 12.3f)));
        // an ice ball a yeti throws: rolls along, hurts on touch, melts away after ten seconds
        Prefab("Game/Stage/IceBall", Root("IceBall", "Object", typeof(IceBallObject), typeof(SpriteRenderer), typeof(Rigidbody2D),
                typeof(CircleCollider2D), typeof(BoxCollider2D), typeof(TweenRotation))
            .Set("bodyMass", 5f).Set("CircleCollider2D.radius", 0.5f)
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "1.2,1.2")
            .Set("TweenRotation.to", "0,0,360").Set("TweenRotation.style", "Loop"));
        // a yeti: every 20 to 40 seconds it raises its hands and throws an ice ball from one of them
        // to the left (turned round, to the right)
        Prefab("Game/Stage/Yeti", Root("Yeti", "Object", typeof(YetiObject), typeof(SpriteRenderer), typeof(Animator),
                typeof(ClipKeys))
            .Set("ClipKeys.animator", "@Yeti").Set("ClipKeys.starts", "isHandup").Set("ClipKeys.keyTime", 0.8f)
            .Set("ClipKeys.length", 1.5f).Set("ClipKeys.target", "@Yeti").Set("ClipKeys.flag", "isCreate")
            .Set("spawners", Child("LeftHand", null).At(-1f, 2f), Child("RightHand", null).At(1f, 2f))
            .Empty("iceBalls"));
        IceAssets("Game/Stage/Yeti", "iceBalls", "Game/Stage/IceBall");
        // a big icy tree: its branches sway at random (a time stop holds them)
        Prefab("Game/Stage/IceBigTree", Root("IceBigTree", "Object", typeof(IceBigTreeObject), typeof(SpriteRenderer))
            .Set("rtr", IceBranch("IceBigTree", "Branch1", -1f, 2f), IceBranch("IceBigTree", "Branch2", 1f, 3f)));
        // a tree of ice flowers: the balloon touching it makes its flowers bloom; they close ten seconds later
        Prefab("Game/Stage/IceFlowerTree", Root("IceFlowerTree", "Object", typeof(IceFlowerTreeObject), typeof(SpriteRenderer),
                typeof(CircleCollider2D))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 1.5f)
            .With(IceBloom("Flower1", -1f, 1f), IceBloom("Flower2", 0.5f, 1.5f), IceBloom("Flower3", 1f, 0.5f)));
        // a mammoth: the balloon in its range turns its eyes red; a second later it blows a water spout up from its
        // trunk for five seconds, which hurts
        Prefab("Game/Stage/Mammoth", Root("Mammoth", "Object", typeof(MammothObject), typeof(SpriteRenderer), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "6,8").Set("BoxCollider2D.offset", "-1.5,3")
            .Set("redEye", Child("RedEye", null, typeof(SpriteRenderer)).Set("color", "1,1,1,0"))
            .Set("nose1", Child("Trunk", null, typeof(SpriteRenderer)))
            .Set("nose2", Child("TrunkUp", null, typeof(SpriteRenderer)).Off())
            .Set("water", Child("Spout", null).At(-2f, 1f).With(
                Child("Column", null, typeof(SpriteRenderer), typeof(TweenScale)).Set("TweenScale.m_enabled", false)
                    .Set("style", "PingPong").Set("duration", 0.3f).With(
                        IceSpout("Water1", 1f), IceSpout("Water2", 3f)),
                Child("Wave", null, typeof(SpriteRenderer), typeof(TweenPosition)).Set("from", "0,4,0").Set("to", "0,4.2,0")
                    .Set("style", "PingPong"),
                Child("End1", null, typeof(SpriteRenderer)).At(0f, 4f), Child("End2", null, typeof(SpriteRenderer)).At(0f, 4f),
                Child("End3", null, typeof(SpriteRenderer)).At(0f, 4f)))
            .Set("water2", "@Mammoth/Spout/Column").Set("waterScale", "@Mammoth/Spout/Column")
            .Set("wavePosition", "@Mammoth/Spout/Wave")
            .Set("end_water", "@Mammoth/Spout/End1", "@Mammoth/Spout/End2", "@Mammoth/Spout/End3")
            .Set("damageObjs", "@Mammoth/Spout/Column/Water1", "@Mammoth/Spout/Column/Water2")
            .Set("steamPtc", Child("Steam", null, typeof(ParticleSystem)))
            .Set("waterPtc", Child("Splash", null, typeof(ParticleSystem))));
        // a penguin on a spring: the balloon in the range on either side turns its head that way; it spits a water
        // drop that way every two seconds, which hurts on touch
        Prefab("Game/Stage/SpringPenguin", Root("SpringPenguin", "Object", typeof(SpringPenguinObject), typeof(SpriteRenderer))
            .Set("rightTrigger", IceSide("RightRange", 2.5f)).Set("leftTrigger", IceSide("LeftRange", -2.5f))
            .Set("rightHead", Child("RightHead", null, typeof(SpriteRenderer)).Off())
            .Set("leftHead", Child("LeftHead", null, typeof(SpriteRenderer)).Off())
            .Set("rightwater", IceSpit("RightWater", 0.5f)).Set("leftwater", IceSpit("LeftWater", -0.5f))
            .Set("particle", Child("Spring", null, typeof(ParticleSystem))));
        // a seal: the balloon in its range makes it clap (its clapping outline takes the place of its resting one),
        // and its clap makes one of its fish jump out of the water
        Prefab("Game/Stage/Seal", Root("Seal", "Object", typeof(SealObject), typeof(SpriteRenderer), typeof(Animator),
                typeof(ClipKeys), typeof(BoxCollider2D))
            .Set("ClipKeys.animator", "@Seal").Set("ClipKeys.starts", "isclap").Set("ClipKeys.keyTime", 0.5f)
            .Set("ClipKeys.length", 1f).Set("ClipKeys.target", "@Seal").Set("ClipKeys.flag", "isFishJump")
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "6,5").Set("BoxCollider2D.offset", "0,2")
            .Set("polygon_idle", Child("Rest", null, typeof(PolygonCollider2D))
                .Set("path", "-0.8,-0.5", "0.8,-0.5", "0.5,0.6", "-0.5,0.6"))
            .Set("polygon_swing", Child("Clap", null, typeof(PolygonCollider2D))
                .Set("path", "-0.8,-0.5", "0.8,-0.5", "1,1", "-1,1"))
            .Set("fishes", IceFish("Fish1", -2.5f), IceFish("Fish2", 2.5f)));
        // the fish's jump clip (an asset of the editor): a second long
        After("Game/Stage/Seal", go => {
            foreach (SealFishObject fish in go.GetComponentsInChildren<SealFishObject>(true))
                fish.jump = new AnimationClip { name = "jump", length = 1f };
        });
        // a colour fir tree: its firs take one of its colours and change colour every five seconds; the balloon
        // touching it shakes the firs one after another and sprinkles glitter
        Prefab("Game/Stage/ColorTree", Root("ColorTree", "Object", typeof(ColorTreeObject), typeof(CircleCollider2D))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 1.5f)
            .Set("firs", IceFir("Fir1", 0f), IceFir("Fir2", 1f), IceFir("Fir3", 2f))
            .Set("particle", Child("Glitter", null, typeof(ParticleSystem))
                .Set("playing", false).Set("loop", false).Set("duration", 1f))
            .Set("color", "0.6,0.9,1", "1,0.7,0.8", "0.8,1,0.7"));
    }

    // An icicle hanging from the ceiling: a still trigger until it is shaken off.
    static Obj IceIcicle(string name, float x, float y) {
        return Child(name, "Object", typeof(IcccleObject), typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(PolygonCollider2D))
            .At(x, y).Set("isKinematic", true).Set("PolygonCollider2D.isTrigger", true)
            .Set("path", "-0.3,0.6", "0.3,0.6", "0,-0.6");
    }

    // A branch of a big tree: swings to a random angle and back, after a random wait, for a random time.
    static Obj IceBranch(string tree, string name, float x, float y) {
        return Child(name, null, typeof(SpriteRenderer), typeof(TweenRotation), typeof(RandomTweenRotate)).At(x, y)
            .Set("TweenRotation.m_enabled", false).Set("tween", "@" + tree + "/" + name)
            .Set("isRandomTime", true).Set("mintime", 0.5f).Set("maxtime", 2f)
            .Set("isRandomDuration", true).Set("minduration", 1f).Set("maxduration", 2f)
            .Set("isRandomRotate", true).Set("minrotate", "0,0,-6").Set("maxrotate", "0,0,6").Set("ispingpong", true);
    }

    // An ice flower, closed until its tree blooms.
    static Obj IceBloom(string name, float x, float y) {
        return Child(name, null, typeof(SpriteRenderer), typeof(TweenScale)).At(x, y)
            .Set("TweenScale.m_enabled", false).Set("from", "0,0,1").Set("to", "1,1,1");
    }

    // A part of the mammoth's water spout that hurts.
    static Obj IceSpout(string name, float y) {
        return Child(name, "Object", typeof(DamageObject), typeof(BoxCollider2D)).At(0f, y)
            .Set("BoxCollider2D.isTrigger", true).Set("size", "1,2");
    }

    // The spring penguin's range on one side.
    static Obj IceSide(string name, float x) {
        return Child(name, null, typeof(TriggerCheck), typeof(BoxCollider2D)).At(x, 1f)
            .Set("layer", "Balloon").Set("BoxCollider2D.isTrigger", true).Set("size", "3,4");
    }

    // The spring penguin's water drop it copies: grows out of its beak and arcs down.
    static Obj IceSpit(string name, float x) {
        return Child(name, "Object", typeof(DamageWaterObject), typeof(SpriteRenderer), typeof(Rigidbody2D),
                typeof(CircleCollider2D), typeof(TweenScale)).At(x, 1f).Off()
            .Set("gravityScale", 0.3f).Set("radius", 0.25f)
            .Set("TweenScale.from", "0,0,1").Set("TweenScale.to", "1,1,1").Set("duration", 0.3f);
    }

    // A seal's fish under the water, jumping when the seal claps.
    static Obj IceFish(string name, float x) {
        return Child(name, "Object", typeof(SealFishObject), typeof(SpriteRenderer), typeof(Animation)).At(x, -0.3f)
            .Set("particle", Child("Splash", null, typeof(ParticleSystem)));
    }

    // A fir of the colour tree.
    static Obj IceFir(string name, float y) {
        return Child(name, null, typeof(SpriteRenderer), typeof(Animation)).At(0f, y);
    }

    // A reward place of area 3: its "!" range, the switch, the "!", the asked count, the spawner the reward rises
    // from (its tweens wait for the reward); reward prefabs and the tweens' ends are linked by IceRewardLinks.
    static Obj IceReward(string name, Type type, int needAir, int needWater) {
        return Root(name, "RewardObject", type, typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "8,6").Set("BoxCollider2D.offset", "0,2")
            .Set("needAir", needAir).Set("needWater", needWater)
            .Set("switchObj", Child("Switch", null, typeof(TriggerCheck), typeof(BoxCollider2D)).At(0f, 1f)
                .Set("layer", "Balloon").Set("BoxCollider2D.isTrigger", true).Set("size", "2,2"))
            .Set("exclamation", IceTween("Exclamation", typeof(TweenPosition), "0,2.5,0", "0,3,0").At(0f, 2.5f))
            .Set("spawner", Child("Spawner", null, typeof(TweenPosition), typeof(TweenScale)).At(0f, 1f)
                .Set("TweenPosition.m_enabled", false).Set("TweenPosition.from", "0,1,0").Set("TweenPosition.to", "0,3,0")
                .Set("TweenScale.m_enabled", false).Set("TweenScale.from", "0.3,0.3,1").Set("TweenScale.to", "1,1,1"))
            .Set("airIcon", Child("AirIcon", null, typeof(SpriteRenderer)))
            .Set("waterIcon", Child("WaterIcon", null, typeof(SpriteRenderer)))
            .Set("countText", Child("Count", null, typeof(TextMesh)))
            .Empty("defaultreward", "rewardItems");
    }

    // The reward prefabs (an air drop by default; the free items and a gem) and the tweens' ends: the spawner's
    // rise lets the reward be taken, the "!" going back hides it.
    static void IceRewardLinks(string prefab) {
        IceAssets(prefab, "defaultreward", "Game/Stage/AirItem");
        IceAssets(prefab, "rewardItems", "Game/Stage/Reward_AIR_CHARGER", "Game/Stage/Reward_BOOSTER",
            "Game/Stage/Reward_SHIELD", "Game/Stage/Reward_TIMESTOP", "Game/Stage/Reward_RADAR",
            "Game/Stage/Reward_MAGNET", "Game/Stage/GemItem");
        Finished(prefab, "Spawner", "TriggerEventFinish", "Exclamation", "ExclamationFinish");
    }

    // A child with a tween of the given type and its from/to, waiting (disabled) until the code plays it.
    static Obj IceTween(string name, Type tween, string from, string to) {
        return Child(name, null, typeof(SpriteRenderer), tween)
            .Set(tween.Name + ".m_enabled", false).Set(tween.Name + ".from", from).Set(tween.Name + ".to", to);
    }

    // A field of the prefab root's script pointing to other prefabs (assets, as the editor links them).
    static void IceAssets(string prefab, string field, params string[] paths) {
        After(prefab, go => {
            foreach (Component c in Placeholders.Components(go)) {
                FieldInfo f = Placeholders.Field(c.GetType(), field);
                if (f == null || c.GetType().Assembly != typeof(Logo).Assembly) continue;
                List<object> items = paths.Select(p => (object)Resources.Load<GameObject>(p)).ToList();
                Type et = Placeholders.ElementType(f.FieldType);
                f.SetValue(c, et != null ? Placeholders.MakeCollection(f.FieldType, et, items) : items[0]);
                return;
            }
        });
    }
}

// The host's table for the temple's objects (area 1): the coffins, the pharaoh's coffin and its bandages, the anubis
// statue and its spirits, the scorpion, the temple and its road of fires, the snake, the altar, the totem and its
// arrows - their prefabs, as far as their code reads them; they are placed in stages 1-2, 1-4, 1-5 and 1-6.
// Positions are world units; the floor's top is at y -5.5.
using System;
using UnityEngine;

public static partial class SceneTable {
    static partial void Temple() {
        // a coffin: near it shows the air it asks; touched with that much air, it takes it and lifts out a reward
        Prefab("Game/Stage/Coffin", Root("Coffin", "RewardObject", typeof(Coffin), typeof(Animator), typeof(SpriteRenderer),
                typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "6,5").Set("BoxCollider2D.offset", "0,1.5")
            .Set("needAir", 10).Set("ani", "@Coffin")
            .Set("switchObj", TempleRange("Switch", "2.4,1.6", "0,0"))
            .Set("exclamation", TempleStopped(Child("Exclamation", null, typeof(TweenPosition))
                    .Set("from", "0,1.5").Set("to", "0,2.5").Set("duration", 0.3f), typeof(TweenPosition))
                .With(Child("AirIcon", null, typeof(SpriteRenderer)), Child("WaterIcon", null, typeof(SpriteRenderer)),
                    Child("Count", null, typeof(TextMesh))))
            .Set("airIcon", "@Coffin/Exclamation/AirIcon").Set("waterIcon", "@Coffin/Exclamation/WaterIcon")
            .Set("countText", "@Coffin/Exclamation/Count")
            .Set("spawner", TempleStopped(Child("Spawner", null, typeof(TweenPosition), typeof(TweenScale))
                    .Set("TweenPosition.from", "0,0.5").Set("TweenPosition.to", "0,2.5")
                    .Set("TweenScale.from", "0.5,0.5,1").Set("TweenScale.to", "1,1,1"),
                typeof(TweenPosition), typeof(TweenScale)))
            .Set("particle", Child("Dust", null, typeof(ParticleSystem)))
            .With(TempleRewards("Coffin"))
            .Set("defaultreward", "@Coffin/Templates/Air")
            .Set("rewardItems", TempleRewardPaths("Coffin")));
        // what its animations call in the editor: the "!" hides when it has slid back, the reward is catchable once up
        Finished("Game/Stage/Coffin", "Exclamation", "ExclamationFinish", "Spawner", "TriggerEventFinish");

        // the pharaoh's coffin: touched, it opens and lashes its bandages out to the sides; a bandage holds the
        // balloon where it caught it and bursts it after 3 s
        Prefab("Game/Stage/ParaoCoffin", Root("ParaoCoffin", "Object", typeof(ParaoCoffinObject), typeof(Animator),
                typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "2,3.4")
            .Set("_ani", "@ParaoCoffin")
            .Set("coffin", Child("Coffin", null, typeof(SpriteRenderer)))
            .Set("particle", Child("Dust", null, typeof(ParticleSystem)))
            .With(Child("HoldL", null), Child("HoldR", null))
            .Set("bandage", TempleBandage("BandageL", -1.5f, "@ParaoCoffin/HoldL"),
                TempleBandage("BandageR", 1.5f, "@ParaoCoffin/HoldR")));

        // an anubis statue: the balloon in its sight makes its eyes glow and it sends a spirit at the balloon every
        // 5 s; a spirit flies a wavy line for 5 s and hurts on touch
        Prefab("Game/Stage/Anubis", Root("Anubis", "Object", typeof(AnubisObject), typeof(SpriteRenderer), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "8,6")
            .Set("ptc", Child("Glow", null, typeof(ParticleSystem)))
            .Set("spawner", Child("Mouth", null).At(-0.8f, 1f))
            .Set("eyeTween", TempleStopped(Child("Eyes", null, typeof(SpriteRenderer), typeof(TweenAlpha))
                .Set("from", 0f).Set("to", 1f).Set("duration", 0.5f), typeof(TweenAlpha)))
            .Set("changeObj", Child("Angry", null, typeof(SpriteRenderer)))
            .Set("spirit", "@Anubis/Templates/Spirit")
            .With(Child("Templates", null).Off().With(
                Child("Spirit", "Object", typeof(SpiritObject), typeof(CircleCollider2D), typeof(SpriteRenderer),
                        typeof(TweenScale))
                    .Set("isTrigger", true).Set("radius", 0.4f)
                    .Set("from", "0.3,0.3,1").Set("to", "1,1,1").Set("duration", 0.5f))));

        // a scorpion: walks to and fro along the floor of its area; the balloon near makes it strike; its sting hurts
        Prefab("Game/Stage/Scorpion", Root("Scorpion", "Object", typeof(ScorpionObject), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "5,1").Set("moveArea", "@Scorpion")
            .Set("scorpionTrans", Child("Body", null, typeof(Animation), typeof(SpriteRenderer)).With(
                Child("Sting", "Object", typeof(DamageObject), typeof(CircleCollider2D)).At(0.2f, 0.9f)
                    .Set("isTrigger", true).Set("radius", 0.4f),
                TempleRange("Range", "3,2.5", "0,1")))
            .Set("scorpionAni", "@Scorpion/Body").Set("trigger", "@Scorpion/Body/Range"));

        // a temple: a reward waits on its altar between two fires (which hurt); its light goes out once the reward is taken
        Prefab("Game/Stage/Temple", Root("Temple", "Object", typeof(TempleObject), typeof(SpriteRenderer))
            .Set("lightEffect", Child("Light", null, typeof(Animator), typeof(TweenAlpha))
                .Set("from", 0.4f).Set("to", 1f).Set("style", "PingPong"))
            .Set("spawner", Child("Altar", null).At(0f, 0.5f))
            .Empty("rewardItem")
            .With(TempleFire("Fire1", -1.8f), TempleFire("Fire2", 1.8f), TempleRewards("Temple"))
            .Set("defaultreward", "@Temple/Templates/Air")
            .Set("rewards", TempleRewardPaths("Temple")));

        // a temple road: pairs of fires flare up one after another from its middle out, burn 3 s, die down, 3 s off
        Prefab("Game/Stage/TempleRoad", Root("TempleRoad", "Object", typeof(TempleRoadObject))
            .Set("fires", TempleRoadFire("Fire1", -0.75f), TempleRoadFire("Fire2", 0.75f), TempleRoadFire("Fire3", -2.25f),
                TempleRoadFire("Fire4", 2.25f), TempleRoadFire("Fire5", -3.75f), TempleRoadFire("Fire6", 3.75f)));

        // a snake in its basket: the balloon above makes its head shoot up (the head hurts) and draw back when it leaves
        Prefab("Game/Stage/Snake", Root("Snake", "Object", typeof(SnakeObject), typeof(SpriteRenderer), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "3,4").Set("BoxCollider2D.offset", "0,2.5")
            .Set("headTween", TempleStopped(Child("Head", null, typeof(TweenPosition), typeof(DamageObject),
                    typeof(CircleCollider2D), typeof(SpriteRenderer)).At(0f, 0.5f)
                .Set("from", "0,0.5").Set("to", "0,3").Set("duration", 0.3f).Set("isTrigger", true).Set("radius", 0.5f)
                .With(Child("Tongue", null, typeof(TweenPosition), typeof(SpriteRenderer))
                    .Set("from", "-0.3,0").Set("to", "-0.6,0").Set("duration", 0.3f).Set("style", "PingPong")),
                typeof(TweenPosition)))
            .Set("tongueTween", "@Snake/Head/Tongue"));

        // an altar: its flame hurts on touch; the time stop puts the flame out
        Prefab("Game/Stage/Altar", Root("Altar", "Object", typeof(AltarObject), typeof(SpriteRenderer))
            .Set("ptc1", Child("Embers", null, typeof(ParticleSystem))).Set("ptc2", Child("Smoke", null, typeof(ParticleSystem)))
            .Set("collider", Child("Flame", "Object", typeof(DamageObject), typeof(BoxCollider2D), typeof(TweenScale),
                    typeof(SpriteRenderer)).At(0f, 0.5f)
                .Set("isTrigger", true).Set("size", "1,2.5").Set("offset", "0,1.25")
                .Set("from", "1,0.8,1").Set("to", "1,1.2,1").Set("style", "PingPong")));

        // a totem: the balloon level with it makes it shoot arrows at the balloon's side every 2 s; an arrow flies
        // straight, hurts the balloon, or sticks where it hits for 5 s
        Prefab("Game/Stage/Totem", Root("Totem", "Object", typeof(TotemObject), typeof(SpriteRenderer), typeof(BoxCollider2D))
            .Set("BoxCollider2D.size", "1.2,3")
            .Set("eyeTween", Child("Eyes", null, typeof(TweenPosition), typeof(SpriteRenderer)).At(0f, 1f)
                .Set("from", "-0.15,1").Set("to", "0.15,1").Set("style", "PingPong"))
            .Set("rightArm", Child("RightArm", null, typeof(SpriteRenderer)).At(0.7f, 0.3f))
            .Set("leftArm", Child("LeftArm", null, typeof(SpriteRenderer)).At(-0.7f, 0.3f))
            .Set("trigger", TempleRange("Range", "16,3", "0,0"))
            .Set("spawner_r", Child("SpawnR", null).At(1.2f, 0.3f)).Set("spawner_l", Child("SpawnL", null).At(-1.2f, 0.3f))
            .Set("arrow", "@Totem/Templates/Arrow")
            .With(Child("Templates", null).Off().With(
                Child("Arrow", "Object", typeof(ArrowObject), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpriteRenderer))
                    .Set("gravityScale", 0f).Set("size", "0.8,0.2"))));
    }

    // A range that notes the balloon in it (TriggerCheck).
    static Obj TempleRange(string name, string size, string offset) {
        return Child(name, null, typeof(TriggerCheck), typeof(BoxCollider2D))
            .Set("layer", "Balloon").Set("BoxCollider2D.isTrigger", true).Set("size", size).Set("offset", offset);
    }

    // The tweens of the object wait to be played (disabled, as saved in the editor).
    static Obj TempleStopped(Obj o, params Type[] tweens) {
        foreach (Type t in tweens) o.Set(t.Name + ".m_enabled", false);
        return o;
    }

    // What a reward object copies (prefabs in the editor), under an inactive holder: the plain air drop, the six free
    // items and a gem.
    static readonly string[] templeRewardNames = { "AIR_CHARGER", "BOOSTER", "SHIELD", "TIMESTOP", "RADAR", "MAGNET" };

    static Obj TempleRewards(string owner) {
        Obj holder = Child("Templates", null).Off().With(AirItem("Air", 5, owner + "/Templates/Air"));
        foreach (string item in templeRewardNames) holder.With(FoundItem(item));
        return holder.With(Gem("Gem"));
    }

    // The reward list: the six free items, then the gem.
    static object[] TempleRewardPaths(string owner) {
        object[] paths = new object[templeRewardNames.Length + 1];
        for (int i = 0; i < templeRewardNames.Length; i++) paths[i] = "@" + owner + "/Templates/Reward_" + templeRewardNames[i];
        paths[templeRewardNames.Length] = "@" + owner + "/Templates/Gem";
        return paths;
    }

    // A bandage of the pharaoh's coffin: a strip to one side (grown by the coffin from nothing), holding at `hold`.
    static Obj TempleBandage(string name, float side, string hold) {
        return Child(name, "Object", typeof(BandageObject), typeof(BoxCollider2D), typeof(SpriteRenderer)).At(0f, 0.5f)
            .Set("isTrigger", true).Set("size", "3,0.5").Set("offset", side + ",0").Set("spawner", hold);
    }

    // A fire of the temple: burns on, hurts on touch (started and stopped by the game controller).
    static Obj TempleFire(string name, float x) {
        return Child(name, "Object", typeof(FireObject), typeof(Animation), typeof(CircleCollider2D), typeof(SpriteRenderer))
            .At(x, -0.5f).Set("isTrigger", true).Set("radius", 0.6f);
    }

    // A fire of the temple road: grows and fades in when lit, hurts on touch (started and stopped by the road).
    static Obj TempleRoadFire(string name, float x) {
        return Child(name, null, typeof(FireObject), typeof(Animation), typeof(CircleCollider2D), typeof(SpriteRenderer),
                typeof(TweenScale), typeof(TweenAlpha)).At(x, 0f)
            .Set("isTrigger", true).Set("radius", 0.6f)
            .Set("TweenScale.from", "0.2,0.2,1").Set("TweenScale.to", "1,1,1").Set("TweenScale.duration", 0.3f)
            .Set("TweenAlpha.from", 0f).Set("TweenAlpha.to", 1f).Set("TweenAlpha.duration", 0.3f);
    }
}

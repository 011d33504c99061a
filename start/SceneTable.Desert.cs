// The host's table for the desert's objects (area 1, stages 1-7 to 1-10): the reward objects (wagons, well, water
// tank, windmills) with their switch, spawner and the item prefabs they give, the animals that watch the balloon
// (meerkat, desert fox), the rock slide, the oil pump's smoke and the roly-poly.
using System;
using System.Reflection;
using UnityEngine;

public static partial class SceneTable {
    static partial void Desert() {
        // a wagon: the balloon flying near makes it call out (!); touching its box with the air asked for pays it, the
        // wagon plays and a reward rises out of it (a gem mostly, now and then an item) to be caught once it is up
        Prefab("Game/Stage/Wagon", Root("Wagon", "RewardObject", typeof(Wagon), typeof(Animator), typeof(BoxCollider2D),
                typeof(ClipClock))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "6,5").Set("offset", "0,2.5")
            .Set("needAir", 10).Set("ani", "@Wagon")
            .Set("switchObj", BalloonSwitch("Box", "2,1.5").At(0f, 0.75f))
            .Set("exclamation", Exclamation())
            .Set("airIcon", Child("AirIcon", null, typeof(SpriteRenderer))).Set("waterIcon", Child("WaterIcon", null, typeof(SpriteRenderer)))
            .Set("countText", Child("Count", null, typeof(TextMesh)))
            .Set("spawner", RewardSpawner()).Set("light", Child("Light", null, typeof(SpriteRenderer)))
            .Set("ClipClock.flag", "isReward").Set("ClipClock.field", "anitimer")
            .Empty("defaultreward", "rewardItems"));
        Rewards<Wagon>("Game/Stage/Wagon", "Game/Stage/GemItem", ItemPrefabs);
        Finished("Game/Stage/Wagon", "Exclamation", "ExclamationFinish");
        // the second wagon: the same deal; its animal (on the wagon) jumps while the reward comes out
        Prefab("Game/Stage/WagonVer2", Root("WagonVer2", "RewardObject", typeof(WagonVer2), typeof(Animator),
                typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "6,5").Set("offset", "0,2.5")
            .Set("needAir", 10).Set("animalTrigger", "isjump")
            .Set("ani", Child("Body", null, typeof(Animator), typeof(ClipClock))
                .Set("ClipClock.flag", "isReward").Set("ClipClock.field", "anitimer")
                .Set("ClipClock.script", "@WagonVer2"))
            .Set("animal_ani", Child("Animal", null, typeof(Animator), typeof(SpriteRenderer)))
            .Set("switchObj", BalloonSwitch("Box", "2,1.5").At(0f, 0.75f))
            .Set("exclamation", Exclamation())
            .Set("airIcon", Child("AirIcon", null, typeof(SpriteRenderer))).Set("waterIcon", Child("WaterIcon", null, typeof(SpriteRenderer)))
            .Set("countText", Child("Count", null, typeof(TextMesh)))
            .Set("spawner", RewardSpawner()).Set("light", Child("Light", null, typeof(SpriteRenderer)))
            .Empty("defaultreward", "rewardItems"));
        Rewards<WagonVer2>("Game/Stage/WagonVer2", "Game/Stage/GemItem", ItemPrefabs);
        Finished("Game/Stage/WagonVer2", "Exclamation", "ExclamationFinish");
        // a well: the same deal; a reward comes up out of the well
        Prefab("Game/Stage/Well", Root("Well", "RewardObject", typeof(Well), typeof(Animator), typeof(BoxCollider2D),
                typeof(ClipClock))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "6,5").Set("offset", "0,2.5")
            .Set("needAir", 10).Set("ani", "@Well")
            .Set("switchObj", BalloonSwitch("Rope", "1.5,2").At(0f, 1f))
            .Set("exclamation", Child("Exclamation", null, typeof(Animator), typeof(SpriteRenderer)))
            .Set("spawner", RewardSpawner()).Set("light", Child("Light", null, typeof(SpriteRenderer)))
            .Set("ClipClock.flag", "isReward").Set("ClipClock.field", "anitimer")
            .Empty("defaultreward", "rewardItems", "rewardItem"));
        Rewards<Well>("Game/Stage/Well", "Game/Stage/GemItem", ItemPrefabs);
        // a water tank: paid with air, its tap opens and three water drops come out
        Prefab("Game/Stage/WaterTank", Root("WaterTank", "RewardObject", typeof(WaterTank), typeof(Animator),
                typeof(BoxCollider2D), typeof(ClipClock))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "6,5").Set("offset", "0,2.5")
            .Set("needAir", 20).Set("ani", "@WaterTank")
            .Set("switchObj", BalloonSwitch("Tap", "1.5,1.5").At(0f, 1f))
            .Set("watermark", Child("WaterMark", null, typeof(SpriteRenderer)))
            .Set("exclamation", Child("Exclamation", null, typeof(Animator), typeof(SpriteRenderer)))
            .Set("particle", Child("Splash", null, typeof(ParticleSystem)).Off())
            .Set("spawner", RewardSpawner())
            .Set("ClipClock.flag", "isReward").Set("ClipClock.field", "anitimer")
            .Empty("rewardItems"));
        Rewards<WaterTank>("Game/Stage/WaterTank", null, "Game/Stage/WaterItem", "Game/Stage/WaterItem", "Game/Stage/WaterItem");
        // a windmill: touched, it turns and blows out three air bubbles
        Prefab("Game/Stage/Windmill", Root("Windmill", "RewardObject", typeof(Windmill), typeof(Animator),
                typeof(BoxCollider2D), typeof(ClipClock))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "3,6").Set("offset", "0,3")
            .Set("ani", "@Windmill")
            .Set("switchObj", BalloonSwitch("Mill", "1.5,1.5").At(0f, 2.5f))
            .Set("airmark", Child("AirMark", null, typeof(SpriteRenderer)))
            .Set("exclamation", Child("Exclamation", null, typeof(Animator), typeof(SpriteRenderer)))
            .Set("particle", Child("Wind", null, typeof(ParticleSystem)).Off())
            .Set("wheel", Wheel("Wheel").At(0f, 4f))
            .Set("spawner", RewardSpawner())
            .Set("ClipClock.flag", "isReward").Set("ClipClock.field", "anitimer")
            .Empty("rewardItems"));
        Rewards<Windmill>("Game/Stage/Windmill", null, "Game/Stage/AirItem", "Game/Stage/AirItem", "Game/Stage/AirItem");
        // the small windmill: touched, its sails start turning and three air bubbles come out at once
        Prefab("Game/Stage/Windmill2", Root("Windmill2", "RewardObject", typeof(Windmill2), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "3,6").Set("offset", "0,3")
            .Set("switchObj", BalloonSwitch("Sails", "1.5,1.5", typeof(TweenRotation)).At(0f, 2.5f)
                .Set("TweenRotation.to", "0,0,-360").Set("style", "Loop").Set("TweenRotation.m_enabled", false))
            .Set("airmark", Child("AirMark", null, typeof(SpriteRenderer)))
            .Set("exclamation", Child("Exclamation", null, typeof(Animator), typeof(SpriteRenderer)))
            .Set("particle", Child("Wind", null, typeof(ParticleSystem)).Off())
            .Set("wheel", Wheel("Wheel").At(0f, 1f))
            .Set("spawner", RewardSpawner())
            .Empty("ani", "rewardItems"));
        Rewards<Windmill2>("Game/Stage/Windmill2", null, "Game/Stage/AirItem", "Game/Stage/AirItem", "Game/Stage/AirItem");

        // a meerkat: pops up when the balloon flies near, and the camera zooms out for a look
        Prefab("Game/Stage/Meerkat", Root("Meerkat", "Object", typeof(Meerkat), typeof(Animator), typeof(CircleCollider2D),
                typeof(SpriteRenderer))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 2f));
        // a desert fox: does its tricks now and then; the balloon flying near makes it look up with a heart, the
        // camera zooming out
        Prefab("Game/Stage/DesertFox", Root("DesertFox", "Object", typeof(DesertFox), typeof(CircleCollider2D))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 2.5f)
            .Set("animal_ani", Child("Fox", null, typeof(Animator), typeof(SpriteRenderer)))
            .Set("heart_ani", Child("Heart", null, typeof(Animator), typeof(SpriteRenderer)).At(0f, 1.5f))
            .Set("animalTrigger", "isdig", "isjump"));
        // a rock slide: the balloon flying into its area lets the rocks go; the area's wind rolls them along (the
        // balloon is pushed too); a rock rolling onto the balloon pinned against the ground bursts it
        Prefab("Game/Stage/RockArea", Root("RockArea", "ForceArea", typeof(RockArea), typeof(AreaEffector2D),
                typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "7,5").Set("offset", "0,2.5")
            .Set("type", "RIGHT").Set("forceMagnitude", 12f)
            .Set("rock", Rock("Rock1").At(-2.5f, 0.7f), Rock("Rock2").At(-1f, 0.7f)).Set("bush", 0));
        // an oil pump: nods, and puffs black smoke from its top now and then; smoke caught by the balloon weighs
        // it down while it clings (4 s)
        Prefab("Game/Stage/OilPump", Root("OilPump", "Object", typeof(OilPumpObject))
            .Set("spawner", Child("Top", null).At(0f, 2.5f))
            .Set("smoke", "@OilPump/Templates/Smoke1", "@OilPump/Templates/Smoke2")
            .With(Child("Pump", null, typeof(Animation), typeof(SpriteRenderer)),
                Child("Templates", null).Off().With(Smoke("Smoke1"), Smoke("Smoke2"))));
        // a roly-poly: a weighted toy; pushed away by the balloon it rocks back to its place
        Prefab("Game/Stage/Rolypoly", Root("Rolypoly", "Object", typeof(RolypolyObject))
            .Set("point", Child("Body", null, typeof(Rigidbody2D), typeof(DistanceJoint2D), typeof(CircleCollider2D),
                    typeof(SpriteRenderer))
                .Set("bodyMass", 1f).Set("gravityScale", 0.5f).Set("drag", 3f).Set("radius", 0.8f))
            .Set("body", "@Rolypoly/Body"));
    }

    // What a wagon or well gives now and then instead of its default reward: the six found items and a water drop.
    static readonly string[] ItemPrefabs = {
        "Game/Stage/Reward_AIR_CHARGER", "Game/Stage/Reward_BOOSTER", "Game/Stage/Reward_SHIELD",
        "Game/Stage/Reward_TIMESTOP", "Game/Stage/Reward_RADAR", "Game/Stage/Reward_MAGNET", "Game/Stage/WaterItem"
    };

    // The part of a reward object the balloon touches to get the reward: a trigger noting the balloon.
    static Obj BalloonSwitch(string name, string size, params Type[] more) {
        Type[] all = new Type[more.Length + 2];
        all[0] = typeof(TriggerCheck);
        all[1] = typeof(BoxCollider2D);
        more.CopyTo(all, 2);
        return Child(name, null, all).Set("layer", "Balloon").Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", size);
    }

    // Where the reward comes out: it rises and grows (tweens the code plays, off until then).
    static Obj RewardSpawner() {
        return Child("Spawner", null, typeof(TweenPosition), typeof(TweenScale)).At(0f, 1f)
            .Set("TweenPosition.from", "0,1,0").Set("TweenPosition.to", "0,3,0").Set("TweenPosition.duration", 0.5f)
            .Set("TweenPosition.m_enabled", false)
            .Set("TweenScale.from", "0.2,0.2,1").Set("TweenScale.to", "1,1,1").Set("TweenScale.duration", 0.5f)
            .Set("TweenScale.m_enabled", false);
    }

    // The wagon's call-out (!): it pops up and grows when the balloon comes near, and shrinks back after a while.
    static Obj Exclamation() {
        return Child("Exclamation", null, typeof(TweenPosition), typeof(TweenScale), typeof(SpriteRenderer))
            .Set("TweenPosition.from", "0,2,0").Set("TweenPosition.to", "0,3,0").Set("TweenPosition.duration", 0.3f)
            .Set("TweenPosition.m_enabled", false)
            .Set("TweenScale.from", "0.2,0.2,1").Set("TweenScale.to", "1,1,1").Set("TweenScale.duration", 0.3f)
            .Set("TweenScale.m_enabled", false);
    }

    static Obj Wheel(string name) {
        return Child(name, null, typeof(TweenRotation), typeof(SpriteRenderer)).Set("to", "0,0,-360").Set("duration", 2f)
            .Set("style", "Loop");
    }

    // A rock of the slide: held (kinematic) until its area lets it go; a solid ball with a wider trigger that notes
    // the balloon.
    static Obj Rock(string name) {
        return Child(name, "Object", typeof(RockObject), typeof(TriggerCheck), typeof(Rigidbody2D), typeof(CircleCollider2D),
                typeof(BoxCollider2D), typeof(SpriteRenderer))
            .Set("layer", "Balloon").Set("Rigidbody2D.isKinematic", true).Set("bodyMass", 2f)
            .Set("CircleCollider2D.radius", 0.7f).Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "1.8,1.8")
            .Empty("body", "rockTrigger");
    }

    // A puff of the oil pump's smoke (a prefab in the editor): grows, hangs a while and fades along its curve.
    static Obj Smoke(string name) {
        return Child(name, "Object", typeof(SmokeObject), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpriteRenderer))
            .Set("drag", 1f).Set("CircleCollider2D.isTrigger", true).Set("radius", 0.6f)
            .Set("aniCurve", new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(3.5f, 1f),
                new Keyframe(4f, 0f)));
    }

    // A reward object's prefab references the editor sets: its default reward and its other rewards (item prefabs).
    static void Rewards<T>(string prefab, string defaultReward, params string[] items) where T : RewardObject {
        After(prefab, go => {
            T reward = go.GetComponent<T>();
            if (defaultReward != null)
                Placeholders.Field(typeof(T), "defaultreward").SetValue(reward, Resources.Load<GameObject>(defaultReward));
            reward.rewardItems = Array.ConvertAll(items, p => Resources.Load<GameObject>(p));
            // the reward can be caught once the spawner is up (the spawner tween's callback in the editor)
            MethodInfo finish = typeof(T).GetMethod("TriggerEventFinish");
            if (finish != null)
                reward.spawner.GetComponent<TweenPosition>().AddOnFinished(new EventDelegate(reward, finish.Name));
        });
    }
}

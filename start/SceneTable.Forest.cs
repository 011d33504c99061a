// The host's table for the forest's objects (area 2, stages 2-6 to 2-10): the elephant's pond and the rabbit that
// give a reward for air, the flamingos, the tar pond, bat, eagle, spiders, waterfalls and octopuses, each as the
// editor's prefab gives it (components, colliders, children, the tweens' finish calls and the clips' clocks), and
// where the stages place them.
using System;
using UnityEngine;

public static partial class SceneTable {
    static partial void Forest() {
        // an elephant by its pond: flying near shows what it wants (5 air); at its trunk with that much air it takes
        // it and sprays a reward out of the pond (mostly air, sometimes an item or a gem)
        Prefab("Game/Stage/ElephantPond", Giver("ElephantPond", typeof(ElephantPond), 2f)
            .Set("particle", Child("Spray", null, typeof(ParticleSystem)).Off()));
        Finished("Game/Stage/ElephantPond", "Exclamation", "ExclamationFinish", "Spawner", "TriggerEventFinish");
        // a rabbit: the same deal as the elephant, the reward hops out of its burrow
        Prefab("Game/Stage/RewardRabbit", Giver("RewardRabbit", typeof(RewardRabbit), 1.5f));
        Finished("Game/Stage/RewardRabbit", "Exclamation", "ExclamationFinish", "Spawner", "TriggerEventFinish");
        // flamingos: the balloon flying near makes them show off (the camera zooms out), 5 s later they settle
        Prefab("Game/Stage/PondFlamingo", Root("PondFlamingo", "Object", typeof(PondFlamingo), typeof(CircleCollider2D))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 2.5f)
            .Set("flamingos", Child("Flamingo1", null, typeof(Animator), typeof(SpriteRenderer)).At(-0.8f, 0f),
                Child("Flamingo2", null, typeof(Animator), typeof(SpriteRenderer)).At(0.8f, 0f)));
        // a tar pond: in it the balloon gets oiled; its bubbling sends up smoke puffs that weigh the balloon down
        // while they cling to it; touched, the branch over it starts dripping oil (after 3 s, one drop a second)
        Prefab("Game/Stage/Pond", Root("Pond", "Object", typeof(PondObject), typeof(Animation), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "4,1")
            .Set("pondAnimator", "@Pond").Set("pondCollider", "@Pond")
            .Set("spawner", Child("SmokeSpawner", null).At(0f, 0.5f))
            .Set("oil_spawner", Child("Branch", null).At(1f, 5f))
            .Set("bubbles", Child("Bubble1", null, typeof(Animation)).At(-1f, 0.3f), Child("Bubble2", null, typeof(Animation)).At(1f, 0.3f))
            .Set("smoke", "@Pond/Templates/Smoke").Set("oil", "@Pond/Templates/Oil")
            .With(Child("Templates", null).Off().With(
                Child("Smoke", null, typeof(SmokeObject), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpriteRenderer))
                    .Set("isTrigger", true).Set("radius", 0.5f).Set("drag", 1f)
                    .Set("aniCurve", new AnimationCurve(new Keyframe(0f, 0.2f), new Keyframe(1f, 1f), new Keyframe(4f, 1f))),
                Child("Oil", null, typeof(OilObject), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpriteRenderer),
                        typeof(TweenScale))
                    .Set("radius", 0.3f).Set("ptc", Child("Splash", null, typeof(ParticleSystem))))));
        // a bat on its perch: the balloon flying into its range makes it swoop to where the balloon was and back;
        // its body hurts
        Prefab("Game/Stage/Bat", Root("Bat", "Object", typeof(BatObject), typeof(Animation), typeof(CircleCollider2D))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 3f)
            .With(Obstacle("Body", typeof(DamageObject)).Set("CircleCollider2D.isTrigger", true).Set("CircleCollider2D.radius", 0.5f)));
        // an eagle: the balloon flying near makes it chase the balloon for 5 s, hurting it on touch, then fly home
        Prefab("Game/Stage/Eagle", Root("Eagle", "Object", typeof(EagleObject), typeof(Animation), typeof(CircleCollider2D),
                typeof(BoxCollider2D), typeof(SpriteRenderer))
            .Set("CircleCollider2D.isTrigger", true).Set("CircleCollider2D.radius", 3f).Set("BoxCollider2D.size", "1.2,0.8"));
        // a spider's web: it catches the balloon for 3 s while the spider drops down its thread to the web's middle;
        // its bite hurts, and bursts a balloon caught in the web
        Prefab("Game/Stage/SpiderWeb", Spider("SpiderWeb", true));
        // a spider on its thread: the balloon passing under makes it drop to the end of its thread and climb back
        Prefab("Game/Stage/Spider", Spider("Spider", false));
        // a waterfall: harmless, it splashes where the balloon passes through it
        Prefab("Game/Stage/WaterFall", Root("WaterFall", "Object", typeof(WaterFallObject), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "1.5,14")
            .Set("waterfallAni", Child("Water", null, typeof(Animator), typeof(SpriteRenderer)))
            .Set("waterfallTween", Child("Foam", null, typeof(TweenPosition), typeof(SpriteRenderer))
                .Set("style", "Loop").Set("to", "0,-1,0"))
            .Set("ptc", Child("Mist", null, typeof(ParticleSystem)).At(0f, -6.5f))
            .Set("ptc2", Child("Splash", null, typeof(ParticleSystem)).Set("loop", false).Set("duration", 1f).Off()));
        // a dry fall with a monster in its cave: the balloon flying near lights its red eyes and it pours mud (a mouth
        // shows); in the mud the balloon gets oiled, and mud drops fall from it one a second
        Prefab("Game/Stage/MudWaterFall", Root("MudWaterFall", "Object", typeof(MudWaterFallObject), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "4,4").Set("offset", "0,-1")
            .Set("redEye", Child("Eye1", null, typeof(SpriteRenderer), typeof(TweenAlpha)).At(-0.4f, 0.5f)
                    .Set("color", "1,1,1,0").Set("TweenAlpha.m_enabled", false).Set("style", "PingPong"),
                Child("Eye2", null, typeof(SpriteRenderer), typeof(TweenAlpha)).At(0.4f, 0.5f)
                    .Set("color", "1,1,1,0").Set("TweenAlpha.m_enabled", false).Set("style", "PingPong"))
            .Set("mouse", Child("Mouth", null, typeof(SpriteRenderer)))
            .Set("mud", Child("Mud", null, typeof(SpriteRenderer)).With(
                Child("Flow", null, typeof(SpriteRenderer), typeof(TweenPosition)).Set("style", "Loop").Set("to", "0,-0.5,0"),
                Child("Column", null, typeof(TriggerCheck), typeof(BoxCollider2D))
                    .Set("layer", "Balloon").Set("BoxCollider2D.isTrigger", true).Set("size", "1.5,13").Set("offset", "0,-7")))
            .Set("tp_mud", "@MudWaterFall/Mud/Flow")
            .Set("trigger", "@MudWaterFall/Mud/Column")
            .Set("end_water", Child("Foot1", null, typeof(SpriteRenderer)).At(0f, -13f),
                Child("Foot2", null, typeof(SpriteRenderer)).At(0f, -13f), Child("Foot3", null, typeof(SpriteRenderer)).At(0f, -13f))
            .Set("spawner", Child("Spawner", null).At(0f, -1f))
            .Set("mudBubble", "@MudWaterFall/Templates/MudDrop")
            .With(Child("Templates", null).Off().With(
                Child("MudDrop", null, typeof(OilObject), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpriteRenderer),
                        typeof(TweenScale))
                    .Set("radius", 0.3f).Set("ptc", Child("Splash", null, typeof(ParticleSystem))))));
        // a big octopus: the balloon flying near makes it lash out (at most once in 10 s); its arms hurt
        Prefab("Game/Stage/BigOctopus", Root("BigOctopus", "Object", typeof(BigOctopusObject), typeof(CircleCollider2D))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 3.5f)
            .Set("_ani", Child("Body", null, typeof(Animator), typeof(SpriteRenderer)))
            .Set("bandage", Obstacle("Arm1", typeof(DamageObject)).At(-1.5f, 0.5f).Set("CircleCollider2D.isTrigger", true),
                Obstacle("Arm2", typeof(DamageObject)).At(1.5f, 0.5f).Set("CircleCollider2D.isTrigger", true)));
        // a small octopus: the balloon flying near makes it attack once and squirt ink a second later; its body hurts
        Prefab("Game/Stage/SmallOctopus", Root("SmallOctopus", "Object", typeof(SmallOctopusObject), typeof(Animator),
                typeof(CircleCollider2D), typeof(ClipClock))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 2.5f)
            .Set("animator", "@SmallOctopus")
            .Set("damage", Child("Body", null, typeof(DamageObject), typeof(CircleCollider2D), typeof(SpriteRenderer))
                .Set("isTrigger", true).Set("radius", 0.6f))
            .Set("particle", Child("Ink", null, typeof(ParticleSystem)).Set("loop", false).Set("duration", 0.5f))
            .Set("ClipClock.flag", "isDamage").Set("ClipClock.field", "aniTimer").Set("ClipClock.length", 1.5f));
    }

    // A reward giver (elephant, rabbit): its range shows the wish, its switch takes the air, its spawner tweens the
    // reward out; the attack clip's clock (length seconds) runs from the reward on, as its animation curve does.
    static Obj Giver(string name, Type script, float clip) {
        return Root(name, "RewardObject", script, typeof(Animator), typeof(CircleCollider2D), typeof(ClipClock))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 3f)
            .Set("needAir", 5).Set("rewardAni", "reward").Set("ani", "@" + name)
            .Set("ClipClock.flag", "isReward").Set("ClipClock.field", "anitimer").Set("ClipClock.length", clip)
            .Set("exclamation", Child("Exclamation", null, typeof(TweenPosition), typeof(SpriteRenderer))
                .At(0f, 2f).Set("from", "0,2,0").Set("to", "0,2.5,0").Set("duration", 0.3f).Set("TweenPosition.m_enabled", false))
            .Set("airIcon", Child("AirIcon", null, typeof(SpriteRenderer)).At(0f, 2.5f))
            .Set("waterIcon", Child("WaterIcon", null, typeof(SpriteRenderer)).At(0f, 2.5f))
            .Set("countText", Child("Count", null, typeof(TextMesh)).At(0.5f, 2.5f))
            .Set("switchObj", Child("Switch", null, typeof(TriggerCheck), typeof(BoxCollider2D)).At(-1.5f, 1f)
                .Set("layer", "Balloon").Set("BoxCollider2D.isTrigger", true).Set("size", "1.5,1.5"))
            .Set("spawner", Child("Spawner", null, typeof(TweenPosition), typeof(TweenScale)).At(1f, 0f)
                .Set("TweenPosition.from", "1,0,0").Set("TweenPosition.to", "1,2.5,0").Set("TweenPosition.duration", 0.5f)
                .Set("TweenPosition.m_enabled", false)
                .Set("TweenScale.from", "0.5,0.5,1").Set("TweenScale.to", "1,1,1").Set("TweenScale.duration", 0.5f)
                .Set("TweenScale.m_enabled", false))
            .Set("defaultreward", "@" + name + "/Templates/Air")
            .Set("rewardItems", "@" + name + "/Templates/Reward_AIR_CHARGER", "@" + name + "/Templates/Reward_BOOSTER",
                "@" + name + "/Templates/Reward_SHIELD", "@" + name + "/Templates/Reward_TIMESTOP",
                "@" + name + "/Templates/Reward_RADAR", "@" + name + "/Templates/Reward_MAGNET", "@" + name + "/Templates/Gem")
            .With(Child("Templates", null).Off().With(AirItem("Air", 10, name + "/Templates/Air").Off(),
                FoundItem("AIR_CHARGER").Off(), FoundItem("BOOSTER").Off(), FoundItem("SHIELD").Off(),
                FoundItem("TIMESTOP").Off(), FoundItem("RADAR").Off(), FoundItem("MAGNET").Off(), Gem("Gem").Off()));
    }

    // A spider under its web's range: its thread (scaled by how far it has dropped), the point it drops to.
    static Obj Spider(string name, bool hold) {
        return Root(name, "Object", typeof(SpiderWebObject), typeof(BoxCollider2D), typeof(SpriteRenderer))
            .Set("BoxCollider2D.isTrigger", true).Set("size", hold ? "3,3" : "2,6").Set("offset", hold ? "0,0" : "0,-3")
            .Set("balloonHold", hold)
            .Set("web", Child("Thread", null, typeof(SpriteRenderer)).At(0f, 3f))
            .Set("target", Child("Target", null).At(0f, hold ? 0f : -4f))
            .Set("spider", Child("Spider", "Object", typeof(SpiderObject), typeof(Animation), typeof(CircleCollider2D),
                    typeof(SpriteRenderer)).At(0f, 2.5f)
                .Set("isTrigger", true).Set("radius", 0.5f));
    }
}

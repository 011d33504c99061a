// The host's table for the jungle's own objects (area 2, stages 2-1, 2-2, 2-4, 2-5): the bee house and its bees, the
// banana tree's gorilla, the anaconda, the angry monkey, the coconut tree, the budoo, the trees, the thorn bushes and
// the animals; plus the stand-in for the Animator clips these objects' code waits on.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class SceneTable {
    static partial void Jungle() {
        // a bee house: the balloon flying near sends its bees after it for a while; a bee that stings hurts the
        // balloon and the swarm flies home
        Prefab("Game/Stage/BeeHouse", Root("BeeHouse", "Object", typeof(BeeHouseObject), typeof(SpriteRenderer),
                typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "6,6")
            .Set("bees", JungleBee("Bee1", -0.5f, -0.4f), JungleBee("Bee2", 0.5f, 0.3f)));

        // a banana tree with a gorilla: the balloon near shows the water it wants; the balloon at the tree with that
        // much water gives it, a banana falls and the gorilla throws out a reward (mostly air, sometimes an item)
        Prefab("Game/Stage/BananatreeGorilla", Root("BananatreeGorilla", "RewardObject",
                    typeof(BananatreeGorilla), typeof(SpriteRenderer), typeof(BoxCollider2D))
                .Set("BoxCollider2D.isTrigger", true).Set("size", "8,8").Set("needWater", 1)
                .Set("ani", Child("Gorilla", null, typeof(Animator), typeof(SpriteRenderer)).At(1.5f, -1f))
                .Set("bananaAni", Child("Banana", null, typeof(Animator), typeof(SpriteRenderer), typeof(ClipKeys)).At(0f, 2f)
                    .Set("animator", "@BananatreeGorilla/Banana").Set("starts", "banana fruit")
                    .Set("keyTime", 0.5f).Set("length", 1f).Set("show", "@BananatreeGorilla/Banana/Value").Set("keep", true)
                    .With(Child("Value", null, typeof(SpriteRenderer)).Off()))
                .Set("bananaValue", "@BananatreeGorilla/Banana/Value")
                .Set("exclamation", Child("Exclamation", null, typeof(TweenPosition)).At(0f, 3.5f)
                    .Set("from", "0,3.5,0").Set("to", "0,4,0").Set("duration", 0.3f).Set("m_enabled", false)
                    .With(Child("Air", null, typeof(SpriteRenderer)), Child("Water", null, typeof(SpriteRenderer)),
                        Child("Count", null, typeof(TextMesh))))
                .Set("airIcon", "@BananatreeGorilla/Exclamation/Air").Set("waterIcon", "@BananatreeGorilla/Exclamation/Water")
                .Set("countText", "@BananatreeGorilla/Exclamation/Count")
                .Set("switchObj", Child("Switch", null, typeof(TriggerCheck), typeof(BoxCollider2D)).At(0f, -1f)
                    .Set("layer", "Balloon").Set("BoxCollider2D.isTrigger", true).Set("size", "2,3"))
                .Set("spawner", Child("Spawner", null, typeof(TweenPosition), typeof(TweenScale)).At(1.5f, 0f)
                    .Set("TweenPosition.from", "1.5,0,0").Set("TweenPosition.to", "3.5,1,0").Set("TweenPosition.m_enabled", false)
                    .Set("TweenScale.from", "0.5,0.5,1").Set("TweenScale.to", "1,1,1").Set("TweenScale.m_enabled", false))
                .Set("defaultreward", AirItem("Reward", 10, "BananatreeGorilla/Reward").Off())
                .Set("rewardItems", FoundItem("AIR_CHARGER").Off(), FoundItem("BOOSTER").Off(), FoundItem("SHIELD").Off(),
                    FoundItem("TIMESTOP").Off(), FoundItem("RADAR").Off(), FoundItem("MAGNET").Off(),
                    Gem("Gem").Set("gem", 3).Off()));
        // the exclamation hidden when it has slid back; the reward catchable once it is out
        Finished("Game/Stage/BananatreeGorilla", "Exclamation", "ExclamationFinish", "Spawner", "TriggerEventFinish");

        // an anaconda: the balloon in its range makes its eyes glow and it strikes; caught in the strike, the balloon
        // is held in its mouth and burst
        Prefab("Game/Stage/Anaconda", Root("Anaconda", "Object", typeof(AnacondaObject), typeof(SpriteRenderer),
                typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "6,5").Set("BoxCollider2D.offset", "2,0")
            .Set("_ani", Child("Body", null, typeof(Animator), typeof(ClipKeys))
                .Set("animator", "@Anaconda/Body").Set("starts", "anaconda_attack")
                .Set("keyTime", 0.2f).Set("length", 1.2f).Set("show", "@Anaconda/Bite").Set("colliderOnly", true))
            .Set("headCol", Child("Head", null, typeof(PolygonCollider2D)).At(0.6f, 0.3f))
            // the strike's reach: its collider is on only while the attack clip strikes
            .Set("damageTrigger", Child("Bite", null, typeof(TriggerCheck), typeof(CircleCollider2D)).At(2.5f, 0f)
                .Set("layer", "Balloon").Set("CircleCollider2D.isTrigger", true).Set("radius", 1.2f)
                .Set("CircleCollider2D.m_enabled", false))
            .Set("spawner", Child("Mouth", null).At(2.5f, 0f))
            .Set("balloonPos", Child("BalloonPos", null).At(3f, -1f))
            .Set("redEye", Child("RedEye", null, typeof(SpriteRenderer)).Set("color", "1,1,1,0")));

        // an angry monkey: the balloon in its range makes it throw fruit at it, which knocks the balloon away
        Prefab("Game/Stage/AngryMonkey", Root("AngryMonkey", "Object", typeof(AngrymonkeyObject), typeof(SpriteRenderer),
                typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "10,8").Set("BoxCollider2D.offset", "0,3")
            .Set("_ani", Child("Body", null, typeof(Animator), typeof(ClipKeys))
                .Set("animator", "@AngryMonkey/Body").Set("starts", "rightThrow", "leftThrow")
                .Set("keyTime", 0.3f).Set("length", 0.6f).Set("target", "@AngryMonkey").Set("flag", "shottiming"))
            .Set("shotPointer", Child("Hand", null).At(0f, 1f))
            .Set("fruit", "@AngryMonkey/Templates/Fruit")
            .With(Child("Templates", null).Off().With(
                Child("Fruit", null, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpriteRenderer))
                    .Set("gravityScale", 0.5f).Set("radius", 0.3f))));

        // a coconut tree: the balloon brushing it shakes coconuts down
        Prefab("Game/Stage/CoconutTree", Root("CoconutTree", "Object", typeof(CoconutTreeObject), typeof(Animation),
                typeof(SpriteRenderer), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "3,6").Set("BoxCollider2D.offset", "0,3")
            .Set("_ani", "@CoconutTree")
            .Set("ptc", JungleFall("Coconuts", 0f, 5f)));

        // a budoo: the balloon in its range makes its eyes glow and it puffs poison gas that hurts; it stops when the
        // balloon leaves
        Prefab("Game/Stage/Budoo", Obstacle("Budoo", typeof(BudooObject), typeof(Animation))
            .Set("CircleCollider2D.isTrigger", true).Set("CircleCollider2D.radius", 3f)
            .Set("_ani", "@Budoo")
            .Set("damageArea", Child("Gas", "Object", typeof(DamageObject), typeof(CircleCollider2D))
                .Set("CircleCollider2D.isTrigger", true).Set("radius", 1.5f))
            .Set("redEye", Child("RedEye", null, typeof(SpriteRenderer)).Set("color", "1,1,1,0"))
            .Set("ptc", Child("GasPuffs", null, typeof(ParticleSystem))));

        // a tree: the balloon brushing it shakes it and its leaves fall
        Prefab("Game/Stage/Tree", Root("Tree", "Object", typeof(TreeObject), typeof(SpriteRenderer), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "3,5").Set("BoxCollider2D.offset", "0,2.5")
            .Set("treeAni", Child("Crown", null, typeof(Animator), typeof(SpriteRenderer)).At(0f, 3f))
            .Set("triggerName", "shake")
            .Empty("treeAnimation")
            .Set("particle", JungleFall("Leaves", 0f, 3f)));

        // a big tree: the balloon brushing it makes its leaves fall
        Prefab("Game/Stage/BigTree", Root("BigTree", "Object", typeof(BigTreeObject), typeof(Animator), typeof(SpriteRenderer),
                typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "5,8").Set("BoxCollider2D.offset", "0,4")
            .Set("particle", JungleFall("Leaves", 0f, 6f)));

        // a thorn bush on the ground: a solid body that hurts the balloon touching it, puffing dust now and then
        Prefab("Game/Stage/Bush", JungleBush(Obstacle("Bush", typeof(BushObject), typeof(Rigidbody2D))));
        // a rolling thorn bush: rolls along the ground, turning when it stops, and hurts the balloon touching it
        Prefab("Game/Stage/Bush2", JungleBush(Obstacle("Bush2", typeof(Bush2Object), typeof(Rigidbody2D)).Set("drag", 1f)));

        // a rabbit: the balloon near makes it jump, shows a heart and the camera zooms out a moment
        Prefab("Game/Stage/Rabbit", JungleAnimal(Root("Rabbit", "Object", typeof(RabbitObject), typeof(SpriteRenderer),
            typeof(BoxCollider2D))).Set("animalTrigger", "jump"));
        // an animal: now and then does one of its moves; the balloon near shows a heart and the camera zooms out a moment
        Prefab("Game/Stage/Animal", JungleAnimal(Root("Animal", "Object", typeof(AnimalObject), typeof(SpriteRenderer),
            typeof(BoxCollider2D))).Set("animalTrigger", "look", "eat"));
    }

    // A bee of the house: a small solid body that flies after the balloon and stings.
    static Obj JungleBee(string name, float x, float y) {
        return Obstacle(name, typeof(BeeObject), typeof(Animation))
            .At(x, y).Set("CircleCollider2D.radius", 0.3f).Set("ani", "@BeeHouse/" + name);
    }

    // Falling things (leaves, coconuts) shaken off: a particle burst that doesn't play until the tree is touched.
    static Obj JungleFall(string name, float x, float y) {
        return Child(name, null, typeof(ParticleSystem)).At(x, y).Set("loop", false).Set("duration", 2f).Set("playing", false);
    }

    // A thorn bush's body on the ground and the dust it puffs (copied into the stage's effects).
    static Obj JungleBush(Obj bush) {
        string name = bush.Name;
        return bush.Set("CircleCollider2D.radius", 0.8f).Set("smoke", "@" + name + "/Templates/Dust")
            .With(Child("Templates", null).Off().With(
                Child("Dust", null, typeof(DirtObject), typeof(Rigidbody2D))
                    .Set("aniCurve", new AnimationCurve(new Keyframe(0f, 0.3f), new Keyframe(2f, 1f)))));
    }

    // An animal's range with its body's and its heart's animators.
    static Obj JungleAnimal(Obj animal) {
        return animal.Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "4,4").Set("BoxCollider2D.offset", "0,1")
            .Set("animal_ani", Child("Body", null, typeof(Animator), typeof(SpriteRenderer)))
            .Set("heart_ani", Child("Heart", null, typeof(Animator), typeof(SpriteRenderer)).At(0f, 1.5f));
    }
}

// The host's table for the street's objects (area 4, stages 4-6 to 4-10): delivery truck, hydrant and fire truck
// (reward objects), manholes, subway, cars, waste heap, wastebasket, pigeon, umbrella, screens, tower, trap building
// and damage box, with the stand-ins for the two animation clips whose curves the code waits on.
using System;
using UnityEngine;

public static partial class SceneTable {
    static partial void Street() {
        // a delivery truck: the balloon near it sends it to its end to tip out its boxes and bottles (these hurt), then back
        Prefab("Game/Stage/DeliveryTruck", Root("DeliveryTruck", "Object", typeof(DeliveryTruck), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "4,6").Set("BoxCollider2D.offset", "0,3")
            .Set("start", StreetMark("Start", 0f, 0f)).Set("end", StreetMark("End", 6f, 0f))
            .Set("car", StreetCar("Truck", "DeliveryTruck", 3f, 1.5f).With(
                Child("Box1", "Box", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpriteRenderer)).At(-1f, 2f)
                    .Set("isKinematic", true).Set("size", "0.8,0.8"),
                Child("Box2", "Box", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpriteRenderer)).At(-0.1f, 2f)
                    .Set("isKinematic", true).Set("size", "0.8,0.8"),
                StreetBottle("Bottle").At(0.8f, 2.2f)))
            .Set("boxes", "@DeliveryTruck/Truck/Box1", "@DeliveryTruck/Truck/Box2")
            .Set("objects", "@DeliveryTruck/Truck/Bottle")
            .Set("effectArea", Child("Push", null, typeof(AreaEffector2D), typeof(BoxCollider2D)).At(7.5f, 2f)
                .Set("isTrigger", true).Set("size", "5,4"))
            .With(StreetSmokes()));
        // a fire hydrant: the balloon with enough air on its valve opens it; a reward (mostly air) comes out of the spout
        Prefab("Game/Stage/Hydrant", StreetRewardRoot("Hydrant", typeof(HydrantObject), 2f)
            .Set("needAir", 10)
            .Set("airmark", Child("AirMark", null, typeof(SpriteRenderer)).At(0f, 2f))
            .Set("particle", Child("Spray", null, typeof(ParticleSystem)).At(0f, 1f).Off())
            .Set("fires", StreetFire("Fire1", -1.2f, 0.5f), StreetFire("Fire2", 1.2f, 0.5f))
            .Set("switchObj", StreetSwitch().At(0f, 1.2f))
            .Set("spawner", StreetSpawner(0f, 1.5f))
            .Set("defaultreward", "@Hydrant/Rewards/Air")
            .Set("rewardItems", StreetRewardList("Hydrant"))
            .With(StreetRewards("Hydrant")));
        // a fire truck: the balloon with enough air on its switch raises the ladder; a reward comes out where the fire was
        Prefab("Game/Stage/FireTruck", StreetRewardRoot("FireTruck", typeof(FireTurckObject), 3f)
            .Set("needAir", 10)
            .Set("position", Child("Target", null, typeof(SpriteRenderer)).At(-4f, 5f))
            .Set("particle", Child("Hose", null, typeof(ParticleSystem)).At(-4f, 5f).Off())
            .Set("fires", StreetFire("Fire1", -4.5f, 5f), StreetFire("Fire2", -3.5f, 5f))
            .Set("ladder1", Child("Ladder", null, typeof(TweenRotation), typeof(SpriteRenderer)).At(1f, 1.5f)
                .Set("TweenRotation.m_enabled", false).With(
                    Child("Ladder2", null, typeof(TweenPosition), typeof(SpriteRenderer)).Set("TweenPosition.m_enabled", false)
                        .With(Child("Ladder3", null, typeof(TweenPosition), typeof(SpriteRenderer))
                            .Set("TweenPosition.m_enabled", false).With(
                                Child("Basket", null, typeof(TweenRotation), typeof(SpriteRenderer))
                                    .Set("TweenRotation.m_enabled", false)))))
            .Set("ladder2", "@FireTruck/Ladder/Ladder2").Set("ladder3", "@FireTruck/Ladder/Ladder2/Ladder3")
            .Set("basket", "@FireTruck/Ladder/Ladder2/Ladder3/Basket")
            .Set("switchObj", StreetSwitch().At(2f, 1f))
            .Set("spawner", StreetSpawner(-4f, 5f))
            .Set("defaultreward", "@FireTruck/Rewards/Air")
            .Set("rewardItems", StreetRewardList("FireTruck"))
            .With(Child("Body", null, typeof(SpriteRenderer)), StreetRewards("FireTruck")));
        // a manhole: the balloon over it makes water blow the cover off and spout up a while; cover and water hurt
        Prefab("Game/Stage/ManholeCover", Root("ManholeCover", "Object", typeof(ManholeCoverObject), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "1.6,3").Set("BoxCollider2D.offset", "0,1.5")
            .Set("cover1", Child("Cover", null, typeof(SpriteRenderer)).At(0f, 0.3f))
            .Set("cover2", Child("FlyingCover", null, typeof(DamageObject), typeof(TweenRotation), typeof(Rigidbody2D),
                    typeof(CircleCollider2D), typeof(SpriteRenderer)).At(0f, 0.3f)
                .Set("TweenRotation.m_enabled", false).Set("TweenRotation.style", "Loop").Set("TweenRotation.to", "0,0,360")
                .Set("radius", 0.5f))
            .Set("mudObject", Child("Mud", null, typeof(SpriteRenderer)))
            .Set("water", Child("Water", null, typeof(DamageObject), typeof(AreaEffector2D), typeof(BoxCollider2D),
                    typeof(TweenScale), typeof(SpriteRenderer))
                .Set("BoxCollider2D.isTrigger", true).Set("size", "1,5").Set("offset", "0,2.5")
                .Set("forceAngle", 90f).Set("forceMagnitude", 4f)
                .Set("TweenScale.m_enabled", false).Set("TweenScale.style", "PingPong").Set("TweenScale.duration", 0.3f))
            .Set("waterScale", "@ManholeCover/Water")
            .Set("end_water", Child("Top1", null, typeof(SpriteRenderer)).At(0f, 5f),
                Child("Top2", null, typeof(SpriteRenderer)).At(0f, 5f), Child("Top3", null, typeof(SpriteRenderer)).At(0f, 5f))
            .Set("wavePosition", Child("Wave", null, typeof(TweenPosition)).Set("style", "PingPong").Set("to", "0,0.1,0"))
            .Set("waterPtc", Child("Drops", null, typeof(ParticleSystem)).Set("emissionRate", 0f))
            .Set("damageObjs", 0));
        // a mud manhole: the balloon over it makes mud spurt up; mud on the balloon makes it refuse water a while
        Prefab("Game/Stage/MudManhole", Root("MudManhole", "Object", typeof(MudManholeObject), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "1.6,3").Set("BoxCollider2D.offset", "0,1.5")
            .Set("mudObjs", StreetMud("Mud1", -0.4f), StreetMud("Mud2", 0f), StreetMud("Mud3", 0.4f))
            .Set("triggerObjs", "@MudManhole/Mud1/Stream", "@MudManhole/Mud2/Stream", "@MudManhole/Mud3/Stream")
            .Set("waveObjs", Child("Wave1", null, typeof(TweenPosition)).Set("style", "PingPong"),
                Child("Wave2", null, typeof(TweenPosition)).Set("style", "PingPong"))
            .Set("end_water1", StreetSprites("Top1", 3)).Set("end_water2", StreetSprites("Top2", 3))
            .Set("end_water3", StreetSprites("Top3", 3)));
        // a subway: every 10 s a train comes in, stops and speeds off, throwing sparks off the wire that fall and hurt
        Prefab("Game/Stage/SubwayStation", Root("SubwayStation", "Object", typeof(SubwayStationObject))
            .Set("subway", Child("Train", null, typeof(SpriteRenderer)).At(-3f, 0f))
            .Set("bigin", Child("Enter", null).At(-3f, 0f)).Set("start", Child("Stop", null).At(0f, 0f))
            .Set("end", Child("Leave", null).At(16f, 0f))
            .Set("attackPoints", Child("Point1", null).At(3f, -0.6f), Child("Point2", null).At(7f, -0.6f),
                Child("Point3", null).At(11f, -0.6f))
            .Set("lightning", "@SubwayStation/Templates/Spark").Set("lightningPtc", "@SubwayStation/Templates/Flash")
            .With(Child("Templates", null).Off().With(
                Child("Spark", null, typeof(LightningObject), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpriteRenderer),
                        typeof(TweenScale))
                    .Set("size", "0.4,0.8").Set("ptc", Child("Burst", null, typeof(ParticleSystem))).Off("actObject"),
                Child("Flash", null, typeof(ParticleSystem)))));
        // a parked car: puffs exhaust smoke now and then; smoke on the balloon weighs it down a while
        Prefab("Game/Stage/Car", StreetCar("Car", "Car", 3f, 1.4f).With(StreetSmokes()));
        // a road: cars of its kinds drive from its start to its goal at random times and speeds; they hurt on touch
        Prefab("Game/Stage/CarArea", Root("CarArea", "Object", typeof(CarAreaObject))
            .Set("start", StreetMark("Start", 0f, 0f)).Set("goal", StreetMark("Goal", -18f, 0f))
            .Set("minTurm", 3f).Set("maxTurm", 6f)
            .Set("cars", "@CarArea/Templates/Taxi", "@CarArea/Templates/Bus")
            .With(Child("Templates", null).Off().With(
                StreetCar("Taxi", "CarArea", 2.6f, 1.2f), StreetCar("Bus", "CarArea", 4f, 2f)), StreetSmokes()));
        // a waste heap: smokes; the balloon near it makes its cables shoot up, and one that catches it bursts it in 3 s
        Prefab("Game/Stage/Waste", Root("Waste", "Object", typeof(WasteObject), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "5,4").Set("BoxCollider2D.offset", "0,2")
            .Set("wasteAnimaions", StreetBag("Bag1", -1.2f), StreetBag("Bag2", 1.2f))
            .Set("cables", StreetCable("Cable1", -1.5f), StreetCable("Cable2", 0f), StreetCable("Cable3", 1.5f))
            .Set("spawner", Child("Chimney", null).At(0f, 1f))
            .Set("smoke", "@Waste/Smokes/Smoke")
            .With(StreetSmokes()));
        // a wastebasket: the balloon near it opens it; bandages shoot up, and one that catches the balloon bursts it in 3 s
        Prefab("Game/Stage/Wastebasket", Root("Wastebasket", "Object", typeof(WastebasketObject), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "3,4").Set("BoxCollider2D.offset", "0,2")
            .Set("_ani", Child("Lid", null, typeof(Animator), typeof(SpriteRenderer)).At(0f, 1.5f))
            .Set("particle", Child("Dust", null, typeof(ParticleSystem)).At(0f, 1.5f))
            .Set("body", Child("Body", null, typeof(PolygonCollider2D), typeof(SpriteRenderer))
                .Set("path", "-0.7,0", "0.7,0", "0.8,1.4", "-0.8,1.4"))
            .Set("bandage", StreetBandage("Bandage1", -0.3f), StreetBandage("Bandage2", 0.3f)));
        // a pigeon: woken, it chases the balloon a while dropping mess (no water while soiled), hurts on touch, flies home
        Prefab("Game/Stage/Pigeon", Root("Pigeon", "Object", typeof(PigeonObject), typeof(Animation), typeof(CircleCollider2D),
                typeof(BoxCollider2D), typeof(SpriteRenderer))
            .Set("CircleCollider2D.isTrigger", true).Set("CircleCollider2D.radius", 3f).Set("BoxCollider2D.size", "0.8,0.6")
            .Set("mute", Child("Tail", null).At(0f, -0.7f))
            .Set("poo", "@Pigeon/Templates/Mess")
            .With(Child("Templates", null).Off().With(
                Child("Mess", null, typeof(OilObject), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpriteRenderer),
                        typeof(TweenScale))
                    .Set("radius", 0.2f).Set("ptc", Child("Splash", null, typeof(ParticleSystem))).Set("TweenScale.m_enabled", false))));
        // an umbrella: floats to and fro between its marks; the balloon touching it is caught under it and burst in 2 s
        Prefab("Game/Stage/Umbrella", Root("Umbrella", "Object", typeof(UmbrellaObject), typeof(Rigidbody2D))
            .Set("isKinematic", true)
            .Set("umbrella", Child("Body", null, typeof(CircleCollider2D), typeof(SpriteRenderer))
                .Set("isTrigger", true).Set("radius", 0.8f).With(
                    Child("Idle", null, typeof(SpriteRenderer)),
                    Child("Attack", null, typeof(SpriteRenderer), typeof(TweenScale)).Off().Set("TweenScale.m_enabled", false),
                    Child("Point", null).At(0f, -0.9f)))
            .Set("idleObj", "@Umbrella/Body/Idle").Set("attackObj", "@Umbrella/Body/Attack")
            .Set("ts", "@Umbrella/Body/Attack").Set("point", "@Umbrella/Body/Point")
            .Set("start", StreetUmbrellaMark("umbrellaStart", -3f)).Set("end", StreetUmbrellaMark("umbrellaEnd", 3f))
            .Set("tweenList",
                Child("Open", null, typeof(TweenScale)).Set("m_enabled", false).Set("from", "1,1,1").Set("to", "1.3,1.3,1")
                    .Set("duration", 0.3f),
                Child("Close", null, typeof(TweenScale)).Set("m_enabled", false).Set("from", "1.3,1.3,1").Set("to", "1,1,1")
                    .Set("duration", 0.5f)));
        // the screens on a building: noise, then now and then the adverts change by turns (nothing to touch)
        Prefab("Game/Stage/Display", Root("Display", "Object", typeof(DisplayObject))
            .Set("sprites_display1", StreetSprites("Screen1_", 4)).Set("sprites_display2", StreetSprites("Screen2_", 4))
            .Set("sprites_display3", StreetSprites("Screen3_", 4))
            .Set("noise_list1", StreetNoise("Noise1_", 3)).Set("noise_list2", StreetNoise("Noise2_", 3)));
        // a tower: the balloon in its range sets off its attack, which ends in a fan of missiles upward that hurt
        Prefab("Game/Stage/Tower", Root("Tower", "Object", typeof(TowerObject), typeof(BoxCollider2D), typeof(ClipClock),
                typeof(SpriteRenderer))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "3,4").Set("BoxCollider2D.offset", "0,2")
            .Set("animator", Child("Turret", null, typeof(Animator)).At(0f, 3f))
            .Set("ClipClock.flag", "isDamage").Set("ClipClock.field", "aniTimer").Set("ClipClock.animator", "@Tower/Turret")
            .Set("missiles", "@Tower/Templates/Missile")
            .With(Child("Templates", null).At(0f, 3.5f).Off().With(
                Child("Missile", null, typeof(DamageObject), typeof(CircleCollider2D), typeof(SpriteRenderer))
                    .Set("isTrigger", true).Set("radius", 0.3f))));
        // a building: the balloon passing under it drops its flower pots (they hurt for 2 s) and a gust pushes it away
        Prefab("Game/Stage/TrapBuilding", Root("TrapBuilding", "Object", typeof(TrapBuildingObject), typeof(Animation),
                typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "3,8").Set("BoxCollider2D.offset", "0,-4")
            .Set("objects", StreetPot("Pot1", -0.8f), StreetPot("Pot2", 0.8f))
            .Set("effectArea", Child("Gust", null, typeof(AreaEffector2D), typeof(BoxCollider2D)).At(0f, -4f)
                .Set("isTrigger", true).Set("size", "3,8"))
            .Set("particle", Child("Dust", null, typeof(ParticleSystem))));
        // a box: the balloon near it opens it and a spring glove pops out (hurts) for a while, then it closes
        Prefab("Game/Stage/DamageBox", Root("DamageBox", "Object", typeof(DamageBoxObject), typeof(BoxCollider2D),
                typeof(SpriteRenderer), typeof(DamageBoxClip))
            .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "2,3").Set("BoxCollider2D.offset", "0,1.5")
            .Set("animator", Child("Lid", null, typeof(Animator)).At(0f, 1f))
            .Set("glove", Child("Glove", "Object", typeof(DamageObject), typeof(CircleCollider2D), typeof(SpriteRenderer))
                .At(0f, 1.8f).Set("isTrigger", true).Set("radius", 0.6f).Set("CircleCollider2D.m_enabled", false)));
    }

    // A mark the object hides at its start (a position in the editor).
    static Obj StreetMark(string name, float x, float y) {
        return Child(name, null, typeof(MeshRenderer)).At(x, y);
    }

    // A car: solid body, wheels, exhaust pipe and its smoke (from the Smokes holder of the prefab's root).
    static Obj StreetCar(string name, string root, float width, float height) {
        return Child(name, "Object", typeof(CarObject), typeof(Animation), typeof(BoxCollider2D), typeof(SpriteRenderer))
            .Set("size", StreetNum(width) + "," + StreetNum(height)).Set("offset", "0," + StreetNum(height / 2f))
            .Set("wheel1", Child("Wheel1", null, typeof(TweenRotation)).At(-width / 3f, 0f))
            .Set("wheel2", Child("Wheel2", null, typeof(TweenRotation)).At(width / 3f, 0f))
            .Empty("wheel3")
            .Set("spawner", Child("Exhaust", null).At(-width / 2f, 0.3f))
            .Set("smoke", "@" + root + "/Smokes/Smoke");
    }

    // Exhaust smoke (copied by its owner): rises and swells; on the balloon it weighs it down for its 4 s.
    static Obj StreetSmokes() {
        return Child("Smokes", null).Off().With(
            Child("Smoke", null, typeof(SmokeObject), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpriteRenderer))
                .Set("CircleCollider2D.isTrigger", true).Set("radius", 0.5f)
                .Set("aniCurve", new AnimationCurve(new Keyframe(0f, 0.5f), new Keyframe(4f, 1.5f))));
    }

    // A bottle (the truck's cargo): hurts on touch and breaks in two hurting halves at its first knock.
    static Obj StreetBottle(string name) {
        return Child(name, null, typeof(BottleObject), typeof(Rigidbody2D), typeof(PolygonCollider2D), typeof(SpriteRenderer))
            .Set("isKinematic", true).Set("path", "-0.15,-0.4", "0.15,-0.4", "0.15,0.4", "-0.15,0.4")
            .Set("bottom", StreetBottleHalf("Bottom", -0.2f)).Set("top", StreetBottleHalf("Top", 0.2f));
    }

    static Obj StreetBottleHalf(string name, float y) {
        return Child(name, null, typeof(DamageObject), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpriteRenderer))
            .At(0f, y).Set("radius", 0.15f);
    }

    // A reward object: its root (tag RewardObject; near it the "!" shows), the "!" and the body.
    static Obj StreetRewardRoot(string name, Type type, float reach) {
        return Root(name, "RewardObject", type, typeof(CircleCollider2D), typeof(SpriteRenderer))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", reach)
            .Set("exclamation", Child("Exclamation", null, typeof(Animator)).At(0f, 2.5f));
    }

    // The switch the balloon touches (turns once the reward is won).
    static Obj StreetSwitch() {
        return Child("Switch", null, typeof(TriggerCheck), typeof(BoxCollider2D), typeof(TweenRotation))
            .Set("layer", "Balloon").Set("BoxCollider2D.isTrigger", true).Set("size", "1,0.6")
            .Set("TweenRotation.m_enabled", false).Set("TweenRotation.to", "0,0,90");
    }

    // Where the reward comes out: it rises and grows there.
    static Obj StreetSpawner(float x, float y) {
        string at = StreetNum(x) + "," + StreetNum(y) + ",0";
        return Child("Spawner", null, typeof(TweenPosition), typeof(TweenScale)).At(x, y)
            .Set("TweenPosition.m_enabled", false).Set("TweenPosition.from", at)
            .Set("TweenPosition.to", StreetNum(x) + "," + StreetNum(y + 1.5f) + ",0")
            .Set("TweenScale.m_enabled", false).Set("TweenScale.from", "0.5,0.5,1");
    }

    static string StreetNum(float v) { return v.ToString(System.Globalization.CultureInfo.InvariantCulture); }

    // A fire the water puts out (shrinks).
    static Obj StreetFire(string name, float x, float y) {
        return Child(name, null, typeof(TweenScale), typeof(SpriteRenderer)).At(x, y)
            .Set("m_enabled", false).Set("from", "1,1,1").Set("to", "0,0,1");
    }

    // The rewards a reward object copies: air (the usual one), water, a gem and the free items.
    static Obj StreetRewards(string root) {
        return Child("Rewards", null).Off().With(
            AirItem("Air", 10, root + "/Rewards/Air"),
            Child("Water", "Item", typeof(WaterItem), typeof(SpriteRenderer), typeof(Animation), typeof(CircleCollider2D))
                .Set("CircleCollider2D.isTrigger", true).Set("radius", 0.6f)
                .Set("effobj", Child("Effect", null, typeof(TweenAlpha), typeof(TweenPosition)).Off()),
            Gem("Gem"), FoundItem("BOOSTER"), FoundItem("SHIELD"), FoundItem("TIMESTOP"), FoundItem("MAGNET"));
    }

    static object[] StreetRewardList(string root) {
        string p = "@" + root + "/Rewards/";
        return new object[] { p + "Water", p + "Gem", p + "Reward_BOOSTER", p + "Reward_SHIELD", p + "Reward_TIMESTOP",
            p + "Reward_MAGNET", p + "Air" };
    }

    // A mud stream: grows up out of the manhole; the balloon in it gets mud on.
    static Obj StreetMud(string name, float x) {
        return Child(name, null, typeof(TweenScale), typeof(SpriteRenderer)).At(x, 0f)
            .Set("m_enabled", false).Set("from", "1,0,1").Set("to", "1,1,1")
            .With(Child("Stream", null, typeof(TriggerCheck), typeof(BoxCollider2D))
                .Set("layer", "Balloon").Set("BoxCollider2D.isTrigger", true).Set("size", "0.5,4").Set("offset", "0,2"));
    }

    static Obj[] StreetSprites(string prefix, int n) {
        Obj[] list = new Obj[n];
        for (int i = 0; i < n; i++) list[i] = Child(prefix + (i + 1), null, typeof(SpriteRenderer));
        return list;
    }

    static Obj[] StreetNoise(string prefix, int n) {
        Obj[] list = new Obj[n];
        for (int i = 0; i < n; i++)
            list[i] = Child(prefix + (i + 1), null, typeof(SpriteRenderer), typeof(TweenAlpha)).Set("style", "PingPong");
        return list;
    }

    // A bag of the waste heap: a solid body that sways.
    static Obj StreetBag(string name, float x) {
        return Child(name, null, typeof(Animation), typeof(PolygonCollider2D), typeof(SpriteRenderer)).At(x, 0f)
            .Set("path", "-0.9,0", "0.9,0", "0.7,1.2", "-0.7,1.2");
    }

    // A cable of the waste heap: shoots up out of it; the balloon it catches is held at the catch and burst.
    static Obj StreetCable(string name, float x) {
        return Child(name, null, typeof(TweenPosition), typeof(BandageObject), typeof(PolygonCollider2D), typeof(SpriteRenderer))
            .At(x, 0f).Set("m_enabled", false).Set("from", StreetNum(x) + ",0,0").Set("to", StreetNum(x) + ",2.5,0")
            .Set("isTrigger", true).Set("path", "-0.15,-1", "0.15,-1", "0.15,1", "-0.15,1")
            .Set("spawner", Child("Catch", null));
    }

    // A bandage of the wastebasket: stretches up out of it; the balloon it catches is held and burst.
    static Obj StreetBandage(string name, float x) {
        return Child(name, "Object", typeof(BandageObject), typeof(PolygonCollider2D), typeof(SpriteRenderer)).At(x, 1.4f)
            .Set("isTrigger", true).Set("path", "-0.2,0", "0.2,0", "0.2,3", "-0.2,3")
            .Set("spawner", Child("Catch", null));
    }

    // A mark of the umbrella's way: the umbrella turns back on it (its own body, so the umbrella's trigger meets it).
    static Obj StreetUmbrellaMark(string name, float x) {
        return Child(name, null, typeof(TextMesh), typeof(Rigidbody2D), typeof(BoxCollider2D)).At(x, 0f)
            .Set("isKinematic", true).Set("isTrigger", true).Set("size", "0.4,2");
    }

    // A flower pot on the ledge: held up until the trap goes off, then falls and hurts.
    static Obj StreetPot(string name, float x) {
        return Child(name, null, typeof(Rigidbody2D), typeof(DamageObject), typeof(PolygonCollider2D), typeof(SpriteRenderer))
            .At(x, 0f).Set("isTrigger", true).Set("path", "-0.3,-0.3", "0.3,-0.3", "0.35,0.3", "-0.35,0.3");
    }
}

// The host's table for the park's objects (area 5, stages 5-1 to 5-6): spinning tops, warp gates, balloon
// stands, dark clouds, a fountain and a gift box that hand out rewards, stars, punch balls, a magician, water
// springs, a candy canon, a box trap and the biting and poisoning flowers.
using System;
using UnityEngine;

public static partial class SceneTable {
    static partial void Park() { ParkTable.Register(); }

    // The park's lines and their helpers, apart from the other parts' names.
    public static class ParkTable {
        internal static void Register() {
            // a spinning top: hops now and then, rolls to and fro between its start and end marks; its body hurts
            Prefab("Game/Stage/Spin", Root("Spin", "Object", typeof(SpinObject))
                .Set("spinTrans", Obstacle("Body", typeof(DamageObject), typeof(TweenScale), typeof(TweenRotation))
                    .Set("CircleCollider2D.radius", 0.6f)
                    .Set("TweenScale.from", "1,1,1").Set("TweenScale.to", "1.1,0.9,1")
                    .Set("TweenScale.style", "PingPong").Set("TweenScale.duration", 0.3f)
                    .Set("TweenRotation.to", "0,0,360").Set("TweenRotation.style", "Loop"))
                .Set("scaleSpin", "@Spin/Body").Set("rotateSpin", "@Spin/Body").Set("sprite", "@Spin/Body")
                .Set("start", Mark("Start").At(-3f, 0f)).Set("end", Mark("End").At(3f, 0f)));

            // a warp gate pair: the balloon flying into one open gate comes out by the other; 2 s to the next warp
            Prefab("Game/Stage/Warp", Root("Warp", "Object", typeof(WarpObject))
                .Set("warp1", Gate("Gate1").At(-4f, 0f)).Set("warp2", Gate("Gate2").At(4f, 0f))
                .Set("point1", Child("Exit1", null).At(-4f, 2f)).Set("point2", Child("Exit2", null).At(4f, 2f))
                .Set("glow1", "@Warp/Gate1/GlowA", "@Warp/Gate1/GlowB")
                .Set("glow2", "@Warp/Gate2/GlowA", "@Warp/Gate2/GlowB")
                .Set("arrow1", "@Warp/Gate1/Arrow").Set("arrow2", "@Warp/Gate2/Arrow"));

            // a balloon stand: the balloon flying over it lets its toy balloons go, rising at it; a toy balloon
            // hurts and bursts into a firework that hurts too; the stand fills again after the balloons' life
            Prefab("Game/Stage/BalloonArea", Root("BalloonArea", "Object", typeof(BalloonAreaController),
                    typeof(BoxCollider2D))
                .Set("BoxCollider2D.isTrigger", true).Set("size", "6,6")
                .Set("balloonNum", 4).Set("balloonLife", 10f).Set("balloonSpeed", "1.5,2.5")
                .Set("balloonObj", "@BalloonArea/Templates/RedBalloon", "@BalloonArea/Templates/BlueBalloon")
                .With(Child("Templates", null).Off().With(
                    ToyBalloon("RedBalloon", "1,0.3,0.3"), ToyBalloon("BlueBalloon", "0.3,0.5,1"))));
            After("Game/Stage/BalloonArea", go => {
                foreach (BalloonFireWorkObject f in go.GetComponentsInChildren<BalloonFireWorkObject>(true))
                    f.GetComponent<Animation>().clip = new AnimationClip { name = "firework", length = 1f };
            });

            // a dark cloud drifting by its offset: a rain cloud lets drops fall, a thunder cloud flashes and sends
            // down a bolt that hurts
            Prefab("Game/Stage/CloudDark", Root("CloudDark", "Object", typeof(CloudDarkObject), typeof(TweenPosition),
                    typeof(SpriteRenderer))
                .Set("TweenPosition.style", "PingPong")
                .Set("dark", Child("Dark", null, typeof(SpriteRenderer)))
                .Set("yellow", Child("Yellow", null, typeof(SpriteRenderer), typeof(TweenAlpha))
                    .Set("from", 1f).Set("to", 0f).Set("duration", 0.5f))
                .Set("spawner", Child("Spawner", null).At(0f, -1f))
                .Set("rain", "@CloudDark/Templates/Rain").Set("lightning", "@CloudDark/Templates/Lightning")
                .With(Child("Templates", null).Off().With(
                    Child("Rain", "Object", typeof(RainObject), typeof(Rigidbody2D), typeof(CircleCollider2D),
                            typeof(SpriteRenderer), typeof(TweenScale))
                        .Set("radius", 0.15f).Set("gravityScale", 0.5f).Set("ptc", "@CloudDark/Templates/Splash"),
                    Child("Lightning", "Object", typeof(LightningObject), typeof(Rigidbody2D), typeof(BoxCollider2D),
                            typeof(SpriteRenderer), typeof(TweenScale))
                        .Set("size", "0.4,1.2").Set("ptc", "@CloudDark/Templates/Spark")
                        .Set("actObject", Child("Glow", null, typeof(SpriteRenderer))),
                    Child("Splash", null, typeof(ParticleSystem)).Set("loop", false).Set("duration", 0.5f),
                    Child("Spark", null, typeof(ParticleSystem)).Set("loop", false).Set("duration", 0.5f))));
            // the drift and the flash wait for the code to play them
            After("Game/Stage/CloudDark", go => {
                go.GetComponent<TweenPosition>().enabled = false;
                go.transform.Find("Yellow").GetComponent<TweenAlpha>().enabled = false;
            });

            // a fountain: the balloon nearing it sees what it asks (air); at its basin with the air enough it pays,
            // the fountain plays and throws up a reward item
            Prefab("Game/Stage/Fountain", Reward("Fountain", typeof(Fountain),
                    Child("Basin", null, typeof(TriggerCheck), typeof(CircleCollider2D)))
                .Set("needAir", 10)
                .Set("exclamation", Child("Exclamation", null, typeof(SpriteRenderer), typeof(TweenPosition))
                    .Set("from", "0,2,0").Set("to", "0,3,0").Set("duration", 0.3f))
                .Set("airIcon", Child("AirIcon", null, typeof(SpriteRenderer)))
                .Set("waterIcon", Child("WaterIcon", null, typeof(SpriteRenderer)))
                .Set("countText", Child("Count", null, typeof(TextMesh))));
            RewardWiring("Game/Stage/Fountain", "ExclamationFinish");

            // the park's gift box: the balloon at its handle turns it, the box opens and throws up a reward item
            Prefab("Game/Stage/Area5Reward", Reward("Area5Reward", typeof(Area5Reward),
                    Child("Handle", null, typeof(TriggerCheck), typeof(CircleCollider2D), typeof(TweenRotation))
                        .Set("TweenRotation.to", "0,0,-360").Set("TweenRotation.style", "Loop"))
                .Set("exclamation", Child("Exclamation", null, typeof(Animator), typeof(SpriteRenderer)).At(0f, 2f))
                .Set("light", Child("Light", null, typeof(SpriteRenderer)).Off()));
            RewardWiring("Game/Stage/Area5Reward", null);

            // a constellation of the night sky: twinkles at night, hidden by day
            Prefab("Game/Stage/Constellation", Root("Constellation", null, typeof(Constellation),
                    typeof(SpriteRenderer), typeof(TweenAlpha))
                .Set("from", 0.3f).Set("to", 1f).Set("style", "PingPong"));
            After("Game/Stage/Constellation", go => go.GetComponent<TweenAlpha>().enabled = false);

            // a punch ball: the balloon in front of it sets it off: its glove shoots out (a solid blow that shoves
            // the balloon away), stays out a second and draws back
            Prefab("Game/Stage/PunchBall", Root("PunchBall", "Object", typeof(PunchBallObject), typeof(Animation),
                    typeof(ClipMotion), typeof(BoxCollider2D), typeof(SpriteRenderer))
                .Set("BoxCollider2D.isTrigger", true).Set("size", "3,2").Set("offset", "2,0")
                .Set("animation", "@PunchBall")
                .Set("state", "punchball").Set("child", "Glove").Set("ClipMotion.to", "2.5,0,0")
                .With(Child("Glove", null, typeof(CircleCollider2D), typeof(SpriteRenderer)).Set("radius", 0.5f)));
            After("Game/Stage/PunchBall",
                go => go.GetComponent<Animation>().clip = new AnimationClip { name = "punchball", length = 0.3f });

            // a magician: the cards of his trick circle round his hat and sparkles rise; a time stop holds them
            Prefab("Game/Stage/Magicion", Root("Magicion", "Object", typeof(MagicionObject), typeof(SpriteRenderer))
                .Set("tweenrot", Child("Cards", null, typeof(TweenRotation)).At(0f, 1.5f)
                    .Set("to", "0,0,360").Set("style", "Loop").Set("duration", 2f)
                    .With(Child("Card1", null, typeof(SpriteRenderer)).At(1f, 0f),
                        Child("Card2", null, typeof(SpriteRenderer)).At(-1f, 0f)))
                .Set("particle", Child("Sparkles", null, typeof(ParticleSystem))));

            // a hot spring: steams; the balloon over it makes it spout a column of hot water a second later, for
            // 5 s; the column hurts
            Prefab("Game/Stage/Spring", Root("Spring", "Object", typeof(SpringObject), typeof(BoxCollider2D),
                    typeof(SpriteRenderer))
                .Set("BoxCollider2D.isTrigger", true).Set("size", "2,7").Set("offset", "0,3.5")
                .Set("water", Child("Water", null).With(
                    Child("Column", null, typeof(SpriteRenderer), typeof(TweenScale))
                        .Set("style", "PingPong").Set("duration", 0.2f)
                        .With(Child("Hot", null, typeof(DamageObject), typeof(BoxCollider2D))
                            .Set("BoxCollider2D.isTrigger", true).Set("size", "1,6").Set("offset", "0,3")),
                    Child("Top1", null, typeof(SpriteRenderer)).At(0f, 6f),
                    Child("Top2", null, typeof(SpriteRenderer)).At(0f, 6f),
                    Child("Top3", null, typeof(SpriteRenderer)).At(0f, 6f)))
                .Set("water2", "@Spring/Water/Column").Set("waterScale", "@Spring/Water/Column")
                .Set("end_water", "@Spring/Water/Top1", "@Spring/Water/Top2", "@Spring/Water/Top3")
                .Set("wavePosition", Child("Wave", null, typeof(SpriteRenderer), typeof(TweenPosition))
                    .Set("from", "-0.1,0,0").Set("to", "0.1,0,0").Set("style", "PingPong"))
                .Set("steamPtc", Child("Steam", null, typeof(ParticleSystem)).Set("emissionRate", 3f))
                .Set("waterPtc", Child("Drops", null, typeof(ParticleSystem)).Set("emissionRate", 0f)));
            // the column's wobble waits for the code to play it
            After("Game/Stage/Spring",
                go => go.transform.Find("Water/Column").GetComponent<TweenScale>().enabled = false);

            // a candy canon: the balloon in its range makes it turn to the balloon and shoot a candy at it each
            // time its lever is pulled (1 s); a candy hurts on touch and melts away after 3 s
            Prefab("Game/Stage/Canon", Root("Canon", "Object", typeof(CanonObject), typeof(CircleCollider2D))
                .Set("CircleCollider2D.isTrigger", true).Set("radius", 6f)
                .Set("canonBody", Child("Body", null, typeof(SpriteRenderer), typeof(TweenScale))
                    .Set("from", "1.2,0.8,1").Set("to", "1,1,1").Set("duration", 0.2f)
                    .With(Child("Muzzle", null).At(-1.2f, 0f)))
                .Set("point", "@Canon/Body/Muzzle")
                .Set("arm", Child("Lever", null, typeof(SpriteRenderer)).At(-0.64f, 0.193f))
                .Set("eye", Child("Eye", null, typeof(SpriteRenderer), typeof(TweenPosition))
                    .Set("from", "-0.1,0.3,0").Set("to", "0.1,0.3,0").Set("style", "PingPong"))
                .Set("ptc", Child("Smoke", null, typeof(ParticleSystem)).Set("loop", false).Set("duration", 0.5f))
                .Set("candy", "@Canon/Templates/Candy1", "@Canon/Templates/Candy2")
                .With(Child("Templates", null).Off().With(Candy("Candy1"), Candy("Candy2"))));

            // a box trap: boxes with bottles on top; the balloon nearing it knocks it over: the boxes tumble, the
            // bottles fall and hurt (breaking into shards that hurt), and a gust blows the balloon away for 2 s
            Prefab("Game/Stage/BoxTrap", Root("BoxTrap", "Object", typeof(BoxTrapObject), typeof(BoxCollider2D))
                .Set("BoxCollider2D.isTrigger", true).Set("size", "5,5").Set("offset", "0,2")
                .Set("boxes", Box("Box1").At(0f, 0f), Box("Box2").At(0f, 1f))
                .Set("objects", Bottle("Bottle1").At(-0.25f, 1.9f), Bottle("Bottle2").At(0.25f, 1.9f))
                .Set("effectArea", Child("Gust", null, typeof(AreaEffector2D), typeof(BoxCollider2D))
                    .Set("BoxCollider2D.isTrigger", true).Set("size", "9,6").Set("offset", "0,2")));

            // a biting flower: the balloon nearing it makes it stretch; the balloon caught in its mouth is held,
            // drawn in and burst 2 s later
            Prefab("Game/Stage/DamageFlower1", Root("DamageFlower1", "Object", typeof(DamageFlower1Object),
                    typeof(Animator), typeof(CircleCollider2D), typeof(SpriteRenderer))
                .Set("CircleCollider2D.isTrigger", true).Set("radius", 3f)
                .Set("_ani", "@DamageFlower1")
                .Set("col_damage", Child("Mouth", null, typeof(TriggerCheck), typeof(BoxCollider2D)).At(0f, 2f)
                    .Set("layer", "Balloon").Set("BoxCollider2D.isTrigger", true).Set("size", "1.2,1.2")));

            // a puffball flower: the balloon nearing it makes it puff a cloud of spores that spreads and shrinks
            // back; in the cloud the balloon is hurt; 3 s before the next puff
            Prefab("Game/Stage/DamageFlower2", Root("DamageFlower2", "Object", typeof(DamageFlower2Object),
                    typeof(Animator), typeof(CircleCollider2D), typeof(SpriteRenderer))
                .Set("CircleCollider2D.isTrigger", true).Set("radius", 2f)
                .Set("_ani", "@DamageFlower2")
                .Set("particle", Child("Spores", null, typeof(ParticleSystem)).Set("loop", false).Set("duration", 1f))
                .Set("col_damage", Child("Cloud", null, typeof(TriggerCheck), typeof(CircleCollider2D)).At(0f, 1f)
                    .Set("layer", "Balloon").Set("CircleCollider2D.isTrigger", true).Set("radius", 0.11f)));

            // an iron ball on a chain from the sky: a wind pushes it up one way while it rises, lets it swing back
            // through the bottom, and pushes it up the other way; the ball hurts
            Prefab("Game/Stage/IronBall", Root("IronBall", "Object", typeof(IronBallObject))
                .Set("ceiling", Child("Ceiling", null, typeof(Rigidbody2D), typeof(SpriteRenderer)).Set("isKinematic", true))
                .Set("chain", Link("Link1", "@IronBall/Ceiling", "0,0").At(0f, -0.75f),
                    Link("Link2", "@IronBall/Link1", "0,-0.75").At(0f, -2.25f))
                .Set("ball", Obstacle("Ball", typeof(DamageObject), typeof(Rigidbody2D), typeof(HingeJoint2D)).At(0f, -4f)
                    .Set("CircleCollider2D.radius", 0.8f)
                    .Set("connectedBody", "@IronBall/Link2").Set("anchor", "0,1").Set("connectedAnchor", "0,-0.75"))
                .Set("areaeffect", Child("Wind", null, typeof(AreaEffector2D), typeof(BoxCollider2D))
                    .Set("forceAngle", 10f).Set("forceMagnitude", 8f)
                    .Set("BoxCollider2D.isTrigger", true).Set("size", "10,4").Set("offset", "0,-4")));
        }

        // A link of a chain: hinged at its top to a point of the body above.
        static Obj Link(string name, string above, string aboveAnchor) {
            return Child(name, null, typeof(Rigidbody2D), typeof(HingeJoint2D), typeof(SpriteRenderer))
                .Set("connectedBody", above).Set("anchor", "0,0.75").Set("connectedAnchor", aboveAnchor);
        }

        // A mark of a moving object's path (a mesh shown only in the editor).
        static Obj Mark(string name) { return Child(name, null, typeof(MeshRenderer)); }

        // A warp gate: its range notices the balloon; two glows that blink in turn and an arrow.
        static Obj Gate(string name) {
            return Child(name, null, typeof(TriggerCheck), typeof(CircleCollider2D))
                .Set("layer", "Balloon").Set("CircleCollider2D.isTrigger", true).Set("radius", 0.8f)
                .With(Child("GlowA", null, typeof(SpriteRenderer)), Child("GlowB", null, typeof(SpriteRenderer)),
                    Child("Arrow", null, typeof(SpriteRenderer)));
        }

        // A toy balloon of a balloon stand, and the firework it bursts into (inactive until it bursts).
        static Obj ToyBalloon(string name, string color) {
            return Child(name, "Object", typeof(DamageBalloonObject), typeof(CircleCollider2D), typeof(SpriteRenderer))
                .Set("CircleCollider2D.isTrigger", true).Set("radius", 0.4f)
                .Set("firework", Child("Firework", "Object", typeof(BalloonFireWorkObject), typeof(Animation),
                        typeof(CircleCollider2D))
                    .Set("CircleCollider2D.isTrigger", true).Set("radius", 0.8f).Set("color", color).Set("sprites", 0)
                    .Off());
        }

        // A candy the canon shoots: flies (light, little gravity), hurts what it hits.
        static Obj Candy(string name) {
            return Child(name, "Object", typeof(DamageWaterObject), typeof(Rigidbody2D), typeof(CircleCollider2D),
                    typeof(SpriteRenderer))
                .Set("bodyMass", 0.25f).Set("gravityScale", 0.3f).Set("radius", 0.5f);
        }

        // A box of a box trap (tag "Box": a bottle falling on it doesn't break).
        static Obj Box(string name) {
            return Child(name, "Box", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpriteRenderer))
                .Set("size", "1,1");
        }

        // A bottle of a box trap (started by the game controller, tag "Object"), and the two shards it breaks into.
        static Obj Bottle(string name) {
            return Child(name, "Object", typeof(BottleObject), typeof(DamageObject), typeof(Rigidbody2D),
                    typeof(PolygonCollider2D), typeof(SpriteRenderer))
                .Set("bodyMass", 0.3f)
                .Set("bottom", Shard("Bottom").At(0f, -0.2f)).Set("top", Shard("Top").At(0f, 0.2f));
        }

        static Obj Shard(string name) {
            return Child(name, null, typeof(DamageObject), typeof(Rigidbody2D), typeof(CircleCollider2D),
                    typeof(SpriteRenderer))
                .Set("bodyMass", 0.1f).Set("radius", 0.2f);
        }

        // A reward object (tag "RewardObject", counted in the stage's best score): its animator and the clip that
        // runs its `anitimer`, its range (the exclamation), the switch the balloon touches, the spawner the item
        // rises from (tweens played by the code), and an inactive holder for the reward items (see RewardWiring).
        static Obj Reward(string name, Type type, Obj switchObj) {
            return Root(name, "RewardObject", type, typeof(Animator), typeof(ClipClock), typeof(CircleCollider2D))
                .Set("ClipClock.flag", "isReward").Set("ClipClock.field", "anitimer")
                .Set("CircleCollider2D.isTrigger", true).Set("radius", 3f)
                .Set("ani", "@" + name)
                .Set("switchObj", switchObj.Set("layer", "Balloon").Set("CircleCollider2D.isTrigger", true)
                    .Set("radius", 1f))
                .Set("spawner", Child("Spawner", null, typeof(TweenPosition), typeof(TweenScale))
                    .Set("TweenPosition.from", "0,0,0").Set("TweenPosition.to", "0,2.5,0")
                    .Set("TweenPosition.duration", 0.6f)
                    .Set("TweenScale.from", "0.3,0.3,1").Set("TweenScale.to", "1,1,1").Set("TweenScale.duration", 0.6f))
                .Set("rewardItems", 0).Empty("defaultreward", "rewardItem")
                .With(Child("Rewards", null).Off());
        }

        // What the editor wires on a reward object beyond its fields: the spawner's and switch's tweens wait to be
        // played, the spawner's rise ends in TriggerEventFinish (the item can be taken), the exclamation's tween in
        // its finish method; the reward items are the table's own item lines kept under the inactive holder: an air
        // drop by default, else one of the free items or a gem.
        static void RewardWiring(string prefab, string exclamationFinish) {
            After(prefab, go => {
                RewardObject r = go.GetComponent<RewardObject>();
                Transform holder = go.transform.Find("Rewards");
                Func<string, GameObject> item = n => {
                    GameObject g = Engine.Prefabs["Game/Stage/" + n]();
                    g.transform.SetParent(holder, false);
                    return g;
                };
                Placeholders.Field(r.GetType(), "defaultreward").SetValue(r, item("AirItem"));
                r.rewardItems = new[] { item("Reward_AIR_CHARGER"), item("Reward_BOOSTER"), item("Reward_SHIELD"),
                    item("Reward_TIMESTOP"), item("Reward_RADAR"), item("Reward_MAGNET"), item("GemItem") };
                foreach (UITweener t in r.spawner.GetComponents<UITweener>()) t.enabled = false;
                TweenRotation turn = r.switchObj.GetComponent<TweenRotation>();
                if (turn != null) turn.enabled = false;
                r.spawner.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(r, "TriggerEventFinish"));
                if (exclamationFinish != null) {
                    GameObject ex = (GameObject)Placeholders.Field(r.GetType(), "exclamation").GetValue(r);
                    ex.GetComponent<TweenPosition>().enabled = false;
                    ex.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(r, exclamationFinish));
                }
            });
        }
    }
}

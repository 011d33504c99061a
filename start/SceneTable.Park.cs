// The host's table for the park's objects (area 5, stages 5-1 to 5-6): spinning tops, warp gates, balloon
// stands, dark clouds, a fountain and a gift box that hand out rewards, stars, punch balls, a magician, water
// springs, a candy canon, a box trap and the biting and poisoning flowers.
using System;
using System.Reflection;
using UnityEngine;

public static partial class SceneTable {
    static partial void Park() {
        // a spinning top: hops now and then and rolls to and fro between its start and end marks; its body hurts
        Prefab("Game/Stage/Spin", Root("Spin", "Object", typeof(SpinObject))
            .Set("spinTrans", Obstacle("Body", typeof(DamageObject), typeof(TweenScale), typeof(TweenRotation))
                .Set("CircleCollider2D.radius", 0.6f)
                .Set("TweenScale.from", "1,1,1").Set("TweenScale.to", "1.1,0.9,1").Set("TweenScale.style", "PingPong")
                .Set("TweenScale.duration", 0.3f)
                .Set("TweenRotation.to", "0,0,360").Set("TweenRotation.style", "Loop"))
            .Set("scaleSpin", "@Spin/Body").Set("rotateSpin", "@Spin/Body").Set("sprite", "@Spin/Body")
            .Set("start", Mark("Start").At(-3f, 0f)).Set("end", Mark("End").At(3f, 0f)));

        // a warp gate pair: the balloon flying into one open gate comes out by the other; 2 s before the next warp
        Prefab("Game/Stage/Warp", Root("Warp", "Object", typeof(WarpObject))
            .Set("warp1", Gate("Gate1").At(-4f, 0f)).Set("warp2", Gate("Gate2").At(4f, 0f))
            .Set("point1", Child("Exit1", null).At(-4f, 2f)).Set("point2", Child("Exit2", null).At(4f, 2f))
            .Set("glow1", "@Warp/Gate1/GlowA", "@Warp/Gate1/GlowB").Set("glow2", "@Warp/Gate2/GlowA", "@Warp/Gate2/GlowB")
            .Set("arrow1", "@Warp/Gate1/Arrow").Set("arrow2", "@Warp/Gate2/Arrow"));

        // a balloon stand: the balloon flying over it lets its toy balloons go, rising at it; a toy balloon hurts
        // and bursts into a firework that hurts too; the stand fills again after the balloons' life
        Prefab("Game/Stage/BalloonArea", Root("BalloonArea", "Object", typeof(BalloonAreaController), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "6,6")
            .Set("balloonNum", 4).Set("balloonLife", 10f).Set("balloonSpeed", "1.5,2.5")
            .Set("balloonObj", "@BalloonArea/Templates/RedBalloon", "@BalloonArea/Templates/BlueBalloon")
            .With(Child("Templates", null).Off().With(ToyBalloon("RedBalloon", "1,0.3,0.3"), ToyBalloon("BlueBalloon", "0.3,0.5,1"))));
        After("Game/Stage/BalloonArea", go => {
            foreach (BalloonFireWorkObject f in go.GetComponentsInChildren<BalloonFireWorkObject>(true))
                f.GetComponent<Animation>().clip = new AnimationClip { name = "firework", length = 1f };
        });

        // a dark cloud drifting by its offset: a rain cloud lets drops fall, a thunder cloud flashes and sends down
        // a bolt that hurts
        Prefab("Game/Stage/CloudDark", Root("CloudDark", "Object", typeof(CloudDarkObject), typeof(TweenPosition),
                typeof(SpriteRenderer))
            .Set("TweenPosition.style", "PingPong")
            .Set("dark", Child("Dark", null, typeof(SpriteRenderer)))
            .Set("yellow", Child("Yellow", null, typeof(SpriteRenderer), typeof(TweenAlpha)).Set("from", 1f).Set("to", 0f)
                .Set("duration", 0.5f))
            .Set("spawner", Child("Spawner", null).At(0f, -1f))
            .Set("rain", "@CloudDark/Templates/Rain").Set("lightning", "@CloudDark/Templates/Lightning")
            .With(Child("Templates", null).Off().With(
                Child("Rain", "Object", typeof(RainObject), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpriteRenderer),
                        typeof(TweenScale))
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

        // a fountain: the balloon nearing it sees what it asks (air); at its basin with the air enough it pays, the
        // fountain plays and throws up a reward item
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
            .Set("firework", Child("Firework", "Object", typeof(BalloonFireWorkObject), typeof(Animation), typeof(CircleCollider2D))
                .Set("CircleCollider2D.isTrigger", true).Set("radius", 0.8f).Set("color", color).Set("sprites", 0).Off());
    }

    // A reward object (tag "RewardObject", counted in the stage's best score): its animator and the clip that runs
    // its `anitimer`, its range (the exclamation), the switch the balloon touches, the spawner the item rises from
    // (tweens played by the code), and an inactive holder for the reward items (filled by RewardWiring).
    static Obj Reward(string name, Type type, Obj switchObj) {
        return Root(name, "RewardObject", type, typeof(Animator), typeof(RewardClip), typeof(CircleCollider2D))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 3f)
            .Set("ani", "@" + name)
            .Set("switchObj", switchObj.Set("layer", "Balloon").Set("CircleCollider2D.isTrigger", true).Set("radius", 1f))
            .Set("spawner", Child("Spawner", null, typeof(TweenPosition), typeof(TweenScale))
                .Set("TweenPosition.from", "0,0,0").Set("TweenPosition.to", "0,2.5,0").Set("TweenPosition.duration", 0.6f)
                .Set("TweenScale.from", "0.3,0.3,1").Set("TweenScale.to", "1,1,1").Set("TweenScale.duration", 0.6f))
            .Set("rewardItems", 0).Empty("defaultreward", "rewardItem")
            .With(Child("Rewards", null).Off());
    }

    // What the editor wires on a reward object beyond its fields: the spawner's and switch's tweens wait to be played,
    // the spawner's rise ends in TriggerEventFinish (the item can be taken), the exclamation's tween in its finish
    // method; the reward items are the table's own item lines kept under the inactive holder: an air drop by default,
    // else one of the free items or a gem.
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
            if (r.switchObj.GetComponent<TweenRotation>() != null) r.switchObj.GetComponent<TweenRotation>().enabled = false;
            r.spawner.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(r, "TriggerEventFinish"));
            if (exclamationFinish != null) {
                GameObject ex = (GameObject)Placeholders.Field(r.GetType(), "exclamation").GetValue(r);
                ex.GetComponent<TweenPosition>().enabled = false;
                ex.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(r, exclamationFinish));
            }
        });
    }

    // Changes to a prefab's built object that the table's words don't reach (what the editor keeps on engine parts).
    static void After(string prefab, Action<GameObject> change) {
        Func<GameObject> build = Engine.Prefabs[prefab];
        Engine.Prefabs[prefab] = () => {
            GameObject go = build();
            change(go);
            return go;
        };
    }

    // A reward object's animator clip: while the animator plays (speed above 0) the clip's curve takes the object's
    // `anitimer` from 0 up to 1 over its length, which is when the code lets the reward item out.
    public class RewardClip : MonoBehaviour {
        public float length = 1f;

        void Update() {
            RewardObject r = GetComponent<RewardObject>();
            FieldInfo f = Placeholders.Field(r.GetType(), "anitimer");
            if (r.ani == null || r.ani.speed <= 0f || f == null) return;
            f.SetValue(r, Mathf.Min(1f, (float)f.GetValue(r) + Time.deltaTime / length));
        }
    }
}

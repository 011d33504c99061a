// The host's table for the works' objects (area 4, stages 4-1 to 4-5): cranes and a crane car that drop their iron
// bars, a bulldozer and a dump truck that shove rocks, a concrete mixer that pours cement, a power plant's skull
// smoke, a steel frame, a pylon's sparking wires, transformers, a train, voltage sticks and a switch with its gates,
// each as the editor's prefab gives it (components, colliders, children, the tweens' finish calls), and where the
// stages place them.
using System;
using UnityEngine;

public static partial class SceneTable {
    static partial void Works() {
        // a crane hanging over the stage: its line goes down and up with the iron bar on it (the data's type 0), or
        // (type 1) the balloon flying under it lets the bar fall after its wait; the bar hurts, and is hung back 10 s later
        Prefab("Game/Stage/Crane", Root("Crane", "Object", typeof(CraneObject), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "2.5,12").Set("offset", "0,-6")
            .Set("lineTween", Child("Line", null, typeof(TweenScale), typeof(SpriteRenderer))
                .Set("to", "1,4,1").Set("duration", 2.6f)
                .With(Child("Point", null).At(0f, -1f)))
            .Set("point", "@Crane/Line/Point")
            .Set("ironbar", WorksIronbar().At(0f, -1f)));
        FinishedAt("Game/Stage/Crane", "Line", "", "TweenScaleFinish");

        // a crane car: now and then it drives from its start to its end, stops, (type 1) drops its iron bar, and drives
        // back; its exhaust puffs smoke that weighs the balloon down while it clings
        Prefab("Game/Stage/CraneCar", Root("CraneCar", "Object", typeof(CraneCarObject))
            .Set("start", Child("Start", null)).Set("end", Child("End", null).At(-3f, 0f))
            .Set("moveSpeed", 1.5f)
            .Set("car", Child("Car", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Animation))
                .Set("size", "3,1.5").Set("offset", "0,0.75")
                .With(WorksWheel("Wheel1", -1f), WorksWheel("Wheel2", 1f),
                    Child("Boom", null, typeof(SpriteRenderer)).At(-1.5f, 6f).With(
                        Child("Line", null, typeof(TweenScale), typeof(SpriteRenderer))
                            .Set("to", "1,4,1").Set("duration", 2.6f)
                            .With(Child("Point", null).At(0f, -1f))),
                    Child("Exhaust", null).At(1.2f, 1.8f)))
            .Set("lineTween", "@CraneCar/Car/Boom/Line").Set("point", "@CraneCar/Car/Boom/Line/Point")
            .Set("wheel1", "@CraneCar/Car/Wheel1").Set("wheel2", "@CraneCar/Car/Wheel2")
            .Set("ani", "@CraneCar/Car").Set("spawner", "@CraneCar/Car/Exhaust")
            .Set("ironbar", WorksIronbar().At(-1.5f, 5f))
            .Set("smoke", "@CraneCar/Templates/Smoke")
            .With(Child("Templates", null).Off().With(WorksSmoke("Smoke"))));
        FinishedAt("Game/Stage/CraneCar", "Car/Boom/Line", "", "TweenScaleFinish");

        // a bulldozer: now and then it drives from its start to its end, shoves its bucket forward and back, and drives
        // back; the rocks before it hurt the balloon that touches them (set back where they were at each run); its
        // exhaust puffs clinging smoke
        Prefab("Game/Stage/Bulldozer", Root("Bulldozer", "Object", typeof(BulldozerObject), typeof(Animation))
            .Set("ani", "@Bulldozer")
            .Set("start", Child("Start", null)).Set("end", Child("End", null).At(-2f, 0f))
            .Set("bulldozer", Child("Body", null, typeof(SpriteRenderer), typeof(BoxCollider2D))
                .Set("size", "2.4,1.4").Set("offset", "0,0.7")
                .With(Child("Bucket", null, typeof(SpriteRenderer), typeof(BoxCollider2D)).At(-1.45f, 0.6f).Set("size", "0.3,1.2"),
                    WorksWheel("Wheel1", -0.8f), WorksWheel("Wheel2", 0.8f),
                    Child("Exhaust", null).At(0.8f, 1.8f)))
            .Set("bucket", "@Bulldozer/Body/Bucket")
            .Set("wheel1", "@Bulldozer/Body/Wheel1").Set("wheel2", "@Bulldozer/Body/Wheel2")
            .Set("spawner", "@Bulldozer/Body/Exhaust")
            .Set("rocks", WorksRock("Rock1").At(-3.8f, 0.45f), WorksRock("Rock2").At(-4.7f, 0.45f))
            .Set("smoke", "@Bulldozer/Templates/Smoke")
            .With(Child("Templates", null).Off().With(WorksSmoke("Smoke"))));

        // a concrete mixer: now and then it drives from its start to its end and pours cement from its chute (after
        // 3 s, a lump a second, for its cement time); a lump that hits the balloon sets it in cement a while; then it
        // drives back (or waits, standing); its exhaust puffs clinging smoke
        Prefab("Game/Stage/Remicon", Root("Remicon", "Object", typeof(RemiconObject))
            .Set("start", Child("Start", null)).Set("end", Child("End", null).At(-2f, 0f))
            .Set("car", Child("Car", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Animator))
                .Set("size", "3.2,1.8").Set("offset", "0,0.9")
                .With(WorksWheel("Wheel1", -1.1f), WorksWheel("Wheel2", 0f), WorksWheel("Wheel3", 1.1f),
                    Child("Chute", null).At(-2.3f, 1.6f), Child("Exhaust", null).At(1.3f, 2f)))
            .Set("wheel", "@Remicon/Car/Wheel1", "@Remicon/Car/Wheel2", "@Remicon/Car/Wheel3")
            .Set("ani", "@Remicon/Car").Set("point", "@Remicon/Car/Chute").Set("spawner", "@Remicon/Car/Exhaust")
            .Set("cement", "@Remicon/Templates/Cement").Set("smoke", "@Remicon/Templates/Smoke")
            .With(Child("Templates", null).Off().With(WorksSmoke("Smoke"),
                Child("Cement", "Object", typeof(CementObject), typeof(Rigidbody2D), typeof(CircleCollider2D),
                        typeof(SpriteRenderer), typeof(TweenScale))
                    .Set("radius", 0.35f).Set("from", "0.5,0.5,1").Set("duration", 0.3f)
                    .Set("ptc", "@Remicon/Templates/Splash"),
                Child("Splash", null, typeof(ParticleSystem)))));

        // a dump truck, standing: now and then it tips its bed for 10 s and the push over the bed sends the rocks on it
        // tumbling out the back (set back on the bed at each run); a rock the balloon touches hurts it; its exhaust
        // puffs clinging smoke
        Prefab("Game/Stage/DumpTruck", Root("DumpTruck", "Object", typeof(DumpTruckObject))
            .Set("isMove", false).Set("waitTime", 5f)
            .Set("start", Child("Start", null)).Set("end", Child("End", null).At(-2f, 0f))
            .Set("car", Child("Car", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Animator))
                .Set("size", "3.4,1.2").Set("offset", "0,0.6")
                .With(WorksWheel("Wheel1", -1.1f), WorksWheel("Wheel2", 1.1f),
                    Child("Dump", null, typeof(AreaEffector2D), typeof(BoxCollider2D)).At(0f, 1.8f)
                        .Set("forceAngle", 180f).Set("forceMagnitude", 12f).Set("isTrigger", true).Set("size", "3.4,1.2"),
                    Child("Exhaust", null).At(1.5f, 2f)))
            .Set("wheel", "@DumpTruck/Car/Wheel1", "@DumpTruck/Car/Wheel2")
            .Set("ani", "@DumpTruck/Car").Set("effectCol", "@DumpTruck/Car/Dump").Set("spawner", "@DumpTruck/Car/Exhaust")
            .Set("rocks", WorksRock("Rock1").At(0f, 1.65f), WorksRock("Rock2").At(0.9f, 1.65f))
            .Set("smoke", "@DumpTruck/Templates/Smoke")
            .With(Child("Templates", null).Off().With(WorksSmoke("Smoke"))));

        // a nuclear power plant: every while (the data's min to max seconds) a skull of smoke rises from one of its
        // chimneys in turn; the skull bursts the balloon it touches
        Prefab("Game/Stage/NPP", Root("NPP", "Object", typeof(NPPObject), typeof(SpriteRenderer), typeof(BoxCollider2D))
            .Set("size", "4,3").Set("offset", "0,1.5")
            .Set("points", Child("Chimney1", null).At(-1f, 3.5f), Child("Chimney2", null).At(1f, 3.5f))
            .Set("skullsmoke", "@NPP/Templates/SkullSmoke")
            .With(Child("Templates", null).Off().With(
                Child("SkullSmoke", "Object", typeof(SkullSmokeObject), typeof(CircleCollider2D), typeof(SpriteRenderer),
                        typeof(TweenPosition), typeof(TweenAlpha), typeof(TweenScale))
                    .Set("isTrigger", true).Set("radius", 0.6f)
                    .Set("TweenPosition.to", "0,4,0").Set("TweenPosition.duration", 4f)
                    .Set("TweenAlpha.from", 1f).Set("TweenAlpha.to", 0f).Set("TweenAlpha.duration", 4f)
                    .Set("TweenScale.from", "0.5,0.5,1").Set("TweenScale.duration", 1f)
                    .Set("tp", "@NPP/Templates/SkullSmoke").Set("tas", "@NPP/Templates/SkullSmoke")
                    .Set("tss", "@NPP/Templates/SkullSmoke"))));
        // the skull is gone when it has risen
        FinishedAt("Game/Stage/NPP", "Templates/SkullSmoke", "Templates/SkullSmoke", "DestroyObject");

        // a steel frame under construction: a solid girder; its welding sparks and lamps rest while the camera is far
        Prefab("Game/Stage/SteelFrame", Root("SteelFrame", "Object", typeof(SteelFrameObject), typeof(SpriteRenderer),
                typeof(BoxCollider2D))
            .Set("size", "6,0.6")
            .Set("ptc", Child("Sparks", null, typeof(ParticleSystem)).At(2.5f, 0.3f))
            .Set("ts", Child("Lamp1", null, typeof(TweenScale), typeof(SpriteRenderer)).At(-2.5f, 0.5f)
                    .Set("to", "1.3,1.3,1").Set("style", "PingPong").Set("duration", 0.5f),
                Child("Lamp2", null, typeof(TweenScale), typeof(SpriteRenderer)).At(2.5f, 0.5f)
                    .Set("to", "1.3,1.3,1").Set("style", "PingPong").Set("duration", 0.5f)));

        // a pylon: after its wait its wires spark for the attack time, all at once; the balloon on a sparking wire is
        // held by the shock a while
        Prefab("Game/Stage/Pylon", WorksPylon("Pylon", PylonObject.PylonType.TYPE1));
        // the other pylon: its upper wire sparks first, the lower one once the upper one's sparks have run through;
        // from the first sparks on, either wire holds the balloon
        Prefab("Game/Stage/Pylon2", WorksPylon("Pylon2", PylonObject.PylonType.TYPE2));

        // a transformer: the balloon flying near makes it hum and light up (2 s), then lightning strikes around it for
        // its attack time, hurting; it rests a while before it can go again
        Prefab("Game/Stage/Transformer", Root("Transformer", "Object", typeof(TransformerObject), typeof(CircleCollider2D))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 3f)
            .Set("tweenbody", WorksTransformerBody())
            .Set("spriteLight1", Child("Light1", null, typeof(SpriteRenderer)).At(0f, 1.2f))
            .Set("spriteLight2", Child("Light2", null, typeof(SpriteRenderer)).At(-0.6f, 1.2f),
                Child("Light3", null, typeof(SpriteRenderer)).At(0.6f, 1.2f))
            .Set("lightningObject", WorksLightning("Lightning1", typeof(CircleCollider2D)).At(-1.5f, 1f).Set("radius", 1.2f),
                WorksLightning("Lightning2", typeof(CircleCollider2D)).At(1.5f, 1f).Set("radius", 1.2f)));

        // a second transformer: the same hum, then its arms swing out (its clip) and their lightning hurts 4 s; it rests
        // 10 s before it can go again
        Prefab("Game/Stage/Transformer2", Root("Transformer2", "Object", typeof(Transformer2Object), typeof(CircleCollider2D),
                typeof(Animation))
            .Set("CircleCollider2D.isTrigger", true).Set("radius", 3f)
            .Set("_ani", "@Transformer2")
            .Set("tweenbody", WorksTransformerBody())
            .Set("spriteLight1", Child("Light1", null, typeof(SpriteRenderer)).At(0f, 1.2f))
            .Set("spriteLight2", Child("Light2", null, typeof(SpriteRenderer)).At(-0.6f, 1.2f),
                Child("Light3", null, typeof(SpriteRenderer)).At(0.6f, 1.2f))
            .Set("lightningObject", WorksLightning("Lightning1", typeof(BoxCollider2D)).At(-1.5f, 1f).Set("size", "2,2"),
                WorksLightning("Lightning2", typeof(BoxCollider2D)).At(1.5f, 1f).Set("size", "2,2")));

        // a train: every few seconds it runs from its start to its end, speeding up; it hurts what it runs into
        Prefab("Game/Stage/Trans", Root("Trans", "Object", typeof(TransObject))
            .Set("start", Child("Start", null, typeof(MeshRenderer)).At(-8f, 0f))
            .Set("end", Child("End", null, typeof(MeshRenderer)).At(8f, 0f))
            .Set("train", Child("Train", "Object", typeof(DamageObject), typeof(BoxCollider2D), typeof(SpriteRenderer)).At(-8f, 0f)
                .Set("isTrigger", true).Set("size", "3,1.6").Set("offset", "0,0.8")
                .With(Child("Wheel1", null, typeof(SpriteRenderer)).At(-1f, 0.3f),
                    Child("Wheel2", null, typeof(SpriteRenderer)).At(1f, 0.3f)))
            .Set("wheels", "@Trans/Train/Wheel1", "@Trans/Train/Wheel2")
            .Set("ptc", Child("Dust", null, typeof(ParticleSystem)))
            .Empty("ts", "tp"));

        // voltage sticks: the balloon flying near raises them (1 s) and an arc springs between them for 5 s; the balloon
        // in the arc is held by the shock until it dies down; then they rest 5 s
        Prefab("Game/Stage/VoltageStick", Root("VoltageStick", "Object", typeof(VoltageStickObject), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "7,4")
            .Set("stickAni", Child("Stick1", null, typeof(Animation), typeof(SpriteRenderer)).At(-2f, 0f),
                Child("Stick2", null, typeof(Animation), typeof(SpriteRenderer)).At(2f, 0f))
            .Set("voltage", Child("Voltage", null, typeof(SpriteMask), typeof(TriggerCheck), typeof(BoxCollider2D),
                    typeof(TweenAlpha), typeof(TweenScale))
                .Set("SpriteMask.size", "4,0.6").Set("layer", "Balloon")
                .Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "4,0.8")
                .Set("TweenAlpha.from", 0.6f).Set("TweenAlpha.style", "PingPong").Set("TweenAlpha.duration", 0.1f)
                .Set("TweenScale.to", "1,1.3,1").Set("TweenScale.style", "PingPong").Set("TweenScale.duration", 0.1f))
            .Set("mask", "@VoltageStick/Voltage").Set("balloonTrigger", "@VoltageStick/Voltage"));

        // a switch between two gates: flying near makes its signs wave; the balloon on the left (right) button lowers
        // the left (right) gate, which closes again over the open time
        Prefab("Game/Stage/Switch", Root("Switch", "Object", typeof(SwitchObject), typeof(BoxCollider2D))
            .Set("BoxCollider2D.isTrigger", true).Set("size", "4,3").Set("offset", "0,1")
            .Set("leftSwitch", WorksButton("LeftButton", -1.063f)).Set("rightSwitch", WorksButton("RightButton", 1.063f))
            .Set("light", Child("Light", null, typeof(SpriteRenderer)).At(0f, 1.5f))
            .Set("stick", Child("Stick", null, typeof(SpriteRenderer)).At(0f, 0.6f))
            .With(WorksGate("LeftGate", -3f), WorksGate("RightGate", 3f))
            .Set("doors", "@Switch/LeftGate/Door", "@Switch/LeftGate/Shade", "@Switch/RightGate/Door", "@Switch/RightGate/Shade")
            .Set("deco", 20)
            .Set("left_exclamation", WorksSign("LeftSign", -1.5f)).Set("right_exclamation", WorksSign("RightSign", 1.5f)));
    }

    // A crane's iron bar: hangs (kinematic) on the line's end until let fall; hurts what it hits.
    static Obj WorksIronbar() {
        return Child("Ironbar", "Object", typeof(DamageObject), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpriteRenderer))
            .Set("isKinematic", true).Set("size", "2,0.4");
    }

    // A wheel of a car: turns while it drives (the car's code plays and stops it).
    static Obj WorksWheel(string name, float x) {
        return Child(name, null, typeof(TweenRotation), typeof(SpriteRenderer)).At(x, 0.3f)
            .Set("to", "0,0,-360").Set("style", "Loop").Set("duration", 1f);
    }

    // A puff of exhaust: rises slowly; caught by the balloon it clings and weighs it down (4 s).
    static Obj WorksSmoke(string name) {
        return Child(name, "Object", typeof(SmokeObject), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpriteRenderer))
            .Set("isTrigger", true).Set("radius", 0.5f).Set("drag", 1f)
            .Set("aniCurve", new AnimationCurve(new Keyframe(0f, 0.2f), new Keyframe(1f, 1f), new Keyframe(4f, 1f)));
    }

    // A rock: a loose body that rolls where it's shoved; the balloon touching it is noted (its check) and hurt.
    static Obj WorksRock(string name) {
        return Child(name, "Object", typeof(RockObject), typeof(TriggerCheck), typeof(Rigidbody2D), typeof(CircleCollider2D),
                typeof(BoxCollider2D), typeof(SpriteRenderer))
            .Set("layer", "Balloon").Set("bodyMass", 2f).Set("drag", 3f)
            .Set("CircleCollider2D.radius", 0.45f).Set("BoxCollider2D.isTrigger", true).Set("BoxCollider2D.size", "1.2,1.2")
            .Empty("body", "rockTrigger");
    }

    // A pylon of the type: a tower and two wires, each plain or sparking, with the range where it shocks.
    static Obj WorksPylon(string name, PylonObject.PylonType type) {
        return Root(name, "Object", typeof(PylonObject))
            .Set("type", type).Set("waitTime", 3f).Set("attackTime", 5f).Set("shockTime", 2f)
            .With(Child("Tower", null, typeof(SpriteRenderer), typeof(BoxCollider2D)).Set("size", "0.6,7").Set("offset", "0,3.5"))
            .Set("lines1", WorksWire("Wire1", 6f), WorksWire("Wire2", 5f))
            .Set("lines2", WorksSpark("Spark1", 6f), WorksSpark("Spark2", 5f))
            .Set("triggers", WorksWireTrigger("Trigger1", 6f), WorksWireTrigger("Trigger2", 5f));
    }

    // A pylon's wire at a height: the plain one, its sparking one (8 frames), and the range where it shocks.
    static Obj WorksWire(string name, float y) {
        return Child(name, null, typeof(SpriteRenderer)).At(3f, y);
    }

    static Obj WorksSpark(string name, float y) {
        return Child(name, null, typeof(SpriteAnimation), typeof(SpriteRenderer)).At(3f, y).Set("sprites", 8).Set("frame", 10f);
    }

    static Obj WorksWireTrigger(string name, float y) {
        return Child(name, null, typeof(TriggerCheck), typeof(BoxCollider2D)).At(3f, y)
            .Set("layer", "Balloon").Set("BoxCollider2D.isTrigger", true).Set("size", "6,0.4");
    }

    // A transformer's body: solid; it shakes (the code widens its tween) while it charges.
    static Obj WorksTransformerBody() {
        return Child("Body", null, typeof(TweenPosition), typeof(SpriteRenderer), typeof(BoxCollider2D))
            .Set("style", "PingPong").Set("TweenPosition.duration", 0.05f).Set("TweenPosition.m_enabled", false)
            .Set("size", "2,2.4").Set("offset", "0,1.2");
    }

    // A transformer's lightning: hurts on touch while it is out.
    static Obj WorksLightning(string name, Type collider) {
        return Child(name, "Object", typeof(DamageObject), collider, typeof(SpriteRenderer), typeof(TweenAlpha), typeof(TweenScale))
            .Set(collider.Name + ".isTrigger", true)
            .Set("TweenAlpha.from", 0.5f).Set("TweenAlpha.style", "PingPong").Set("TweenAlpha.duration", 0.1f)
            .Set("TweenScale.to", "1.2,1.2,1").Set("TweenScale.style", "PingPong").Set("TweenScale.duration", 0.1f);
    }

    // A button of the switch: notes the balloon on it.
    static Obj WorksButton(string name, float x) {
        return Child(name, null, typeof(TriggerCheck), typeof(BoxCollider2D), typeof(SpriteRenderer)).At(x, 0.61f)
            .Set("layer", "Balloon").Set("BoxCollider2D.isTrigger", true).Set("size", "0.8,0.5");
    }

    // A gate of the switch: the solid door and its shade, lowered out of the way and raised again together.
    static Obj WorksGate(string name, float x) {
        return Child(name, null).At(x, 0f).With(
            Child("Door", null, typeof(SpriteRenderer), typeof(BoxCollider2D)).At(0f, 0.665f).Set("size", "0.5,1.33"),
            Child("Shade", null, typeof(SpriteRenderer)).At(0f, 0.665f));
    }

    // A sign over the switch: pops up and wiggles when the balloon comes near.
    static Obj WorksSign(string name, float x) {
        return Child(name, null, typeof(SpriteRenderer), typeof(TweenScale), typeof(TweenRotation)).At(x, 2.5f)
            .Set("TweenScale.from", "0,0,1").Set("TweenScale.duration", 0.3f).Set("TweenScale.m_enabled", false)
            .Set("TweenRotation.to", "0,0,15").Set("TweenRotation.duration", 0.3f).Set("TweenRotation.m_enabled", false);
    }
}

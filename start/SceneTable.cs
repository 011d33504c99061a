// The host's part, standing in for Unity's scene and prefab files (there are none here): the table of scenes and
// prefabs, one line per root object or prefab root - name, tag, components, the few serialized values the code needs.
// Empty serialized references get blank placeholders (Placeholders.cs), as the editor's scene would have given.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class SceneTable {
    // Fills Engine.Scenes and Engine.Prefabs with builders for every line of the table.
    // Each part of the game keeps its scenes and prefabs in its own file (SceneTable.<Part>.cs).
    static partial void Maps();
    static partial void Stage();
    static partial void Shops();
    static partial void Events();
    static partial void Options();

    public static void Register() {
        // The start. Logo -> Intro -> the flight tutorial, which ends in the world map.
        Scene("Logo",
            MainCamera(),
            Root("Logo", null, typeof(RectTransform), typeof(Logo)).Set("sceneName", "Intro")
                .Set("bgm", Child("BGM", null, typeof(AudioSource)).Off())
                .Set("sprite_x", Ui("X1"), Ui("X2"))
                .With(Particle("Particle1"), Particle("Particle2"), Particle("Particle3"), Particle("Particle4"),
                    Particle("Particle5"), Particle("Particle6")));
        Scene("Intro",
            MainCamera(), Patch(),
            Root("Intro", null, typeof(IntroController)).Set("sceneName", "Tutorial")
                .Set("ani", Child("Animation", null, typeof(Animator)))
                .Off("aniObject"));

        // The later scenes: their main controllers only, as far as the code shows them.

        // Prefabs the game loads from Resources: the root's controller as far as the code shows it.
        Prefab("Game/UI/Popup", Root("Popup", null, typeof(PopupController), typeof(TweenScale))
            .Set("TweenScale.from", "0.5,0.5,1").Set("TweenScale.to", "1,1,1").Set("TweenScale.duration", 0.2f)
            .Buttons("Ok", "Close"));
        Prefab("Game/UI/Popup_itemstore", Root("Popup_itemstore", null, typeof(PopupController)).Buttons("Ok", "Close"));
        Prefab("Game/UI/Exit", Root("Exit", null, typeof(ExitController)));
        Prefab("Game/UI/Option", Root("Option", null, typeof(OptionController)));
        Prefab("Game/UI/Passport", Root("Passport", null, typeof(PassportController)));
        Prefab("Game/UI/Quest", Root("Quest", null, typeof(QuestController)));
        Prefab("Game/UI/Unlock", Root("Unlock", null, typeof(UnLockController)));
        Prefab("Game/UI/DutyFree", Root("DutyFree", null, typeof(DutyFreeController)));
        Prefab("Game/UI/Costume", Root("Costume", null, typeof(CostumeController)));
        Prefab("Game/UI/MyBalloon", Root("MyBalloon", null, typeof(MyBalloonController)));
        Prefab("Game/UI/AirBuildUp", Root("AirBuildUp", null, typeof(BuildUpController)));
        Prefab("Game/UI/WaterBuildUp", Root("WaterBuildUp", null, typeof(BuildUpController)));
        Prefab("Game/UI/GemStore", Root("GemStore", null, typeof(GemStoreController)));
        Prefab("Game/UI/HeartStore", Root("HeartStore", null, typeof(HeartStoreController)));
        Prefab("Game/UI/ItemStore", Root("ItemStore", null, typeof(ItemStoreController)));
        Prefab("Game/UI/PopupAD_dutyfree", Root("PopupAD_dutyfree", null, typeof(PopADController)).Set("type", "TYPE_AD1"));
        Prefab("Game/UI/PopupAD_ticket", Root("PopupAD_ticket", null, typeof(PopADController)).Set("type", "TYPE_TICKET"));
        Prefab("Game/UI/popup_warning", Root("popup_warning", null, typeof(warningController)));
        Prefab("Game/UI/Event", Root("Event", null, typeof(HalloEventController)));
        Prefab("Game/UI/EventHappy", Root("EventHappy", null, typeof(HappyEventController)));
        Prefab("Game/UI/Mission", Root("Mission", null));
        Prefab("Game/UI/FortuneCookie", Root("FortuneCookie", null));
        Prefab("Game/UI/StageButton", Root("StageButton", null, typeof(StageButton), typeof(UIButton))
            .Set("_no", Child("No", null, typeof(UILabel))));
        Prefab("Game/UI/StageInfo", Root("StageInfo", null, typeof(StageInfoController)));
        Prefab("Game/UI/MissionPaused", Root("MissionPaused", null, typeof(PauseController)));
        Prefab("Game/UI/HalloPaused", Root("HalloPaused", null, typeof(PauseController)));
        for (int i = 1; i <= 5; i++)
            Prefab("Game/UI/areaObjects/Area" + i, Root("Area" + i, null, typeof(DragController)));

        // The parts' own lines come last, so they complete or replace the plain lines above.
        Maps(); Stage(); Shops(); Events(); Options();
    }

    // Lines shared by the scenes.
    static Obj MainCamera() { return Root("Main Camera", "MainCamera", typeof(Camera), typeof(AudioListener)); }
    static Obj UiRoot() { return Root("UI Root", null, typeof(UIRoot)).With(Child("Camera", null, typeof(Camera), typeof(UICamera))); }
    // The player's balloon on the maps: a button with an animated avatar.
    static Obj Character() {
        return Child("Character", null, typeof(PlayButtonController)).Set("avatar", Child("Avatar", null, typeof(Animator)));
    }
    static Obj Sfx() {
        return Root("SFX", "SFX", typeof(SFXController))
            .Set("asObject", Child("AudioSource", null, typeof(AudioSource)).Off()).Set("clipList", 12);
    }
    // The screen-sized widget the game scenes read as the screen, and the maps scale drags by.
    static Obj CanvasTag() { return Root("Canvas", "Canvas", typeof(UISprite)).Set("mWidth", 1280).Set("mHeight", 720); }
    static Obj Particle(string name) { return Child(name, null, typeof(RectTransform), typeof(Image), typeof(IntroParticle)); }
    static Obj Ui(string name) { return Child(name, null, typeof(RectTransform), typeof(Image)); }

    // The table's words.
    public static Obj Root(string name, string tag, params Type[] components) { return new Obj(name, tag, components); }
    public static Obj Child(string name, string tag, params Type[] components) { return new Obj(name, tag, components); }

    public static void Scene(string name, params Obj[] roots) {
        foreach (Obj r in roots)
            foreach (Type t in r.Types)
                if (t.Assembly == typeof(Logo).Assembly) Placeholders.SceneTypes.Add(t);
        Engine.Scenes[name] = () => TableBuild.Run(roots);
    }

    public static void Prefab(string path, Obj root) {
        Engine.Prefabs[path] = () => TableBuild.Run(new[] { root })[0];
    }

    // What the editor keeps on a prefab that the table's words don't reach: a change to each object the prefab builds.
    public static void After(string prefab, Action<GameObject> change) {
        Func<GameObject> build = Engine.Prefabs[prefab];
        Engine.Prefabs[prefab] = () => {
            GameObject go = build();
            change(go);
            return go;
        };
    }
}

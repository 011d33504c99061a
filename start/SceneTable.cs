// The host's part, standing in for Unity's scene and prefab files (there are none here): the table of scenes and
// prefabs, one line per root object or prefab root - name, tag, components, the few serialized values the code needs.
// Empty serialized references get blank placeholders (Placeholders.cs), as the editor's scene would have given.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class SceneTable {
    // Fills Engine.Scenes and Engine.Prefabs with builders for every line of the table.
    public static void Register() {
        // J1: the start. Logo -> Intro -> the next scene.
        Scene("Logo",
            MainCamera(),
            Root("Logo", null, typeof(RectTransform), typeof(Logo)).Set("sceneName", "Intro")
                .Set("bgm", Child("BGM", null, typeof(AudioSource)).Off())
                .Set("sprite_x", Ui("X1"), Ui("X2"))
                .With(Particle("Particle1"), Particle("Particle2"), Particle("Particle3"), Particle("Particle4"),
                    Particle("Particle5"), Particle("Particle6")));
        Scene("Intro",
            MainCamera(),
            Root("Intro", null, typeof(IntroController)).Set("sceneName", "WorldMenu")
                .Set("ani", Child("Animation", null, typeof(Animator)))
                .Off("aniObject"));

        // The later scenes: their main controllers only, as far as the code shows them (later issues complete them).
        Scene("WorldMenu", MainCamera(), UiRoot(), Sfx(), CanvasTag(),
            Root("WorldMenu", "HUDController", typeof(WorldMenuController), typeof(GemController),
                typeof(HeartController), typeof(AudioSource))
                .Off("tutorial", "loading2", "helperObject1", "helperObject2"));
        Scene("MainMenu", MainCamera(), UiRoot(), Sfx(), CanvasTag(),
            Root("MainMenu", "HUDController", typeof(MainMenuController), typeof(GemController),
                typeof(HeartController), typeof(AudioSource)));
        Scene("Loading", MainCamera(), UiRoot(),
            Root("Loading", null, typeof(LoadingController)));
        Scene("stage_build", MainCamera(), UiRoot(), Sfx(), CanvasTag(),
            Root("GameController", "GameController", typeof(GameController), typeof(PrefabController)),
            Root("HUD", "HUDController", typeof(HUDController), typeof(GemController), typeof(HeartController)),
            Root("BalloonController", "balloon", typeof(BalloonController)));
        Scene("InfinityFly_build", FlyScene());
        Scene("HappyFly_build", FlyScene());
        Scene("HalloFly_build", MainCamera(), UiRoot(), Sfx(), CanvasTag(),
            Root("GameController", "GameController", typeof(HalloGameController), typeof(PrefabController)),
            Root("HUD", "HUDController", typeof(HalloHUDController), typeof(GemController), typeof(HeartController)),
            Root("BalloonController", "balloon", typeof(HalloBalloonController)));
        Scene("Tutorial", MainCamera(), UiRoot(), Sfx(), CanvasTag(),
            Root("GameController", "GameController", typeof(TutorialController)),
            Root("HUD", "HUDController", typeof(TutorialHUDcontroller), typeof(GemController), typeof(HeartController)),
            Root("BalloonController", "balloon", typeof(TutorialBalloonController)));
    }

    // The endless mission and the HappyLand event share their controllers.
    static Obj[] FlyScene() {
        return new[] { MainCamera(), UiRoot(), Sfx(), CanvasTag(),
            Root("GameController", "GameController", typeof(InfinityFlyGameController), typeof(PrefabController)),
            Root("HUD", "HUDController", typeof(InfinityFlyHUDController), typeof(GemController), typeof(HeartController)),
            Root("BalloonController", "balloon", typeof(InfinityFlyBalloonController)) };
    }

    // Lines shared by the scenes.
    static Obj MainCamera() { return Root("Main Camera", "MainCamera", typeof(Camera), typeof(AudioListener)); }
    static Obj UiRoot() { return Root("UI Root", null, typeof(UIRoot)).With(Child("Camera", null, typeof(Camera), typeof(UICamera))); }
    static Obj Sfx() { return Root("SFX", "SFX", typeof(SFXController)); }
    static Obj CanvasTag() { return Root("Canvas", "Canvas", typeof(UISprite)); }
    static Obj Particle(string name) { return Child(name, null, typeof(RectTransform), typeof(Image), typeof(IntroParticle)); }
    static Obj Ui(string name) { return Child(name, null, typeof(RectTransform), typeof(Image)); }

    // The table's words.
    public static Obj Root(string name, string tag, params Type[] components) { return new Obj(name, tag, components); }
    public static Obj Child(string name, string tag, params Type[] components) { return new Obj(name, tag, components); }

    public static void Scene(string name, params Obj[] roots) {
        Engine.Scenes[name] = () => TableBuild.Run(roots);
    }

    public static void Prefab(string path, Obj root) {
        Engine.Prefabs[path] = () => TableBuild.Run(new[] { root })[0];
    }
}

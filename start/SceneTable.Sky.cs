// The host's table for the stages' sky: the stars of the night sky and the sun or moon.
using UnityEngine;

public static partial class SceneTable {
    static partial void Sky() {
        // stars twinkling by night; by day the HUD's sky has none
        Prefab("Game/Stage/Stars", Root("Stars", "Object", typeof(BackgroundObject)).Set("isNightOnly", true)
            .Set("isRandomStart", true)
            .Set("tweenAlphas", Star("Star1", 0f, 0f), Star("Star2", 3f, 1f), Star("Star3", 6f, -0.5f)));
        // the sun by day; by night a full moon or a new moon, at random
        Prefab("Game/Stage/SunMoon", Root("SunMoon", "Object", typeof(SunMoonObject))
            .Set("sun", "@SunMoon/Templates/Sun").Set("fullmoon", "@SunMoon/Templates/FullMoon")
            .Set("newmoon", "@SunMoon/Templates/NewMoon")
            .With(Child("Templates", null).Off().With(
                Child("Sun", null, typeof(SpriteRenderer), typeof(TweenRotation)).Set("to", "0,0,-360").Set("duration", 20f)
                    .Set("style", "Loop"),
                Child("FullMoon", null, typeof(SpriteRenderer), typeof(TweenScale)).Set("to", "1.1,1.1,1")
                    .Set("style", "PingPong"),
                Child("NewMoon", null, typeof(SpriteRenderer), typeof(TweenScale)).Set("to", "1.1,1.1,1")
                    .Set("style", "PingPong"))));
    }

    static Obj Star(string name, float x, float y) {
        return Child(name, null, typeof(SpriteRenderer), typeof(TweenAlpha)).At(x, y).Set("from", 1f).Set("to", 0.2f)
            .Set("duration", 1.5f).Set("style", "PingPong");
    }
}

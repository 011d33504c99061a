// The stages' sky: the night-only stars and the sun or moon follow the HUD's day or night (the background option).
using UnityEngine;
using Xunit;

/// <summary>
/// Each stage is played twice, with the background option set to night and then to day.
/// </summary>
public class SkyObjectTests {
    [Fact]
    public void StarsAndMoonByNightSunByDay() {
        var game = new GameHost();
        Envirement.Instance.isBackground = 2;   // night
        // Area index 4, stage 6 has stars placed when it is night.
        GameController core = StageTests.Play(game, 4, 6);
        Assert.False(core.hud.isDay);
        GameObject stars = StageTests.Placed("Stars");
        // Each of the three stars twinkles through its own alpha tween.
        Assert.Equal(3, stars.GetComponentsInChildren<TweenAlpha>().Length);
        SunMoonObject sky = Object.FindObjectOfType<SunMoonObject>();
        Assert.Equal("Moon", sky.objectName);
        TweenScale moon = sky.GetComponentInChildren<TweenScale>();
        // A time stop pauses the moon's scale tween, and ending the stop restarts it.
        core.SetTimeStop(true);
        Assert.False(moon.enabled);
        core.SetTimeStop(false);
        Assert.True(moon.enabled);

        game = new GameHost();
        Envirement.Instance.isBackground = 1;   // day
        core = StageTests.Play(game, 4, 6);
        // By day no stars are placed, so the background object itself is searched for star tweens,
        // and none are found.
        stars = Object.FindObjectOfType<BackgroundObject>().gameObject;
        Assert.Empty(stars.GetComponentsInChildren<TweenAlpha>());
        Assert.Equal("Sun", Object.FindObjectOfType<SunMoonObject>().objectName);
        Assert.Empty(game.Errors);
    }
}

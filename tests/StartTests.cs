// J1: the start of the game, as the program runs it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests {
    [Fact]
    public void LogoThenIntroThenWorldMenu() {
        var game = new GameHost().Load("Logo");
        bool reached = game.WaitFor(() => game.Scene == "WorldMenu", 30f);
        Assert.True(reached, "scenes: " + string.Join(" -> ", game.Scenes) + "\n" + string.Join("\n", game.Errors));
        Assert.Equal(new List<string> { "Logo", "Intro", "WorldMenu" }, game.Scenes);
        game.Wait(2f);
        Assert.Empty(game.Errors);
    }

    // A second start on the same save folder reads what the first one saved.
    [Fact]
    public void SaveSurvivesARestart() {
        var first = new GameHost().Load("Logo");
        first.WaitFor(() => first.Scene == "WorldMenu", 30f);
        first.Wait(2f);
        var saved = Commands.SaveValues();
        Assert.NotEmpty(saved);
        var second = new GameHost(first.SaveFolder);
        Assert.Equal(saved.Select(kv => kv.Key), Commands.SaveValues().Select(kv => kv.Key));
        Assert.Equal(saved.Count, saved.Count(kv => PlayerPrefs.HasKey(kv.Key)));
    }
}

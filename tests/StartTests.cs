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

    // The table's scenes come with their serialized references filled, as the editor's scene would have them.
    [Fact]
    public void SceneReferencesAreFilled() {
        var game = new GameHost().Load("WorldMenu");
        var world = Object.FindObjectOfType<WorldMenuController>();
        Assert.NotNull(world);
        Assert.Same(world.gameObject, GameObject.FindGameObjectWithTag("HUDController"));
        Assert.NotNull(world.GetComponent<GemController>());
        foreach (var f in Placeholders.SerializedFields(typeof(WorldMenuController))) {
            object v = f.GetValue(world);
            Assert.True(v != null && !(v is Object o && o == null), f.Name + " is empty");
        }
        var loading2 = (GameObject)Placeholders.Field(typeof(WorldMenuController), "loading2").GetValue(world);
        Assert.False(loading2.activeSelf);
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

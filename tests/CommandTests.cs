// The host's typed commands, as a player at the program uses them.
using UnityEngine;
using Xunit;

public class CommandTests {
    // `call` does what an NGUI button wired to the method does: the world map's exit button, then the popup's OK.
    [Fact]
    public void CallPressesButtons() {
        var game = new GameHost().Load("WorldMenu");
        game.Wait(4f);
        game.Do("call WorldMenuController.Exit");
        Assert.NotNull(Object.FindObjectOfType<ExitController>());
        game.Do("call ExitController.ExitStart");
        Assert.True(Engine.QuitRequested);
        Assert.Contains("[quit]", game.Output);
    }

    [Fact]
    public void TouchReleaseAndKeysReachInput() {
        var game = new GameHost().Load("Logo");
        game.Do("touch 100 200");
        Assert.True(Input.GetMouseButton(0));
        Assert.Equal(new Vector3(100, 200, 0), Input.mousePosition);
        game.Do("release");
        Assert.False(Input.GetMouseButton(0));
        game.Do("key Escape");
        Assert.True(Input.GetKeyDown(KeyCode.Escape));
    }

    [Fact]
    public void ShowPrintsLabelsAndSaveValues() {
        var game = new GameHost().Load("WorldMenu");
        game.Wait(1f);
        PlayerPrefs.SetString("host-test", "a value");
        game.Do("show");
        Assert.Contains(game.Output, l => l.StartsWith("[label] "));
        Assert.Contains("[save] host-test = a value", game.Output);
        game.Do("no-such-command");
        Assert.Contains(game.Output, l => l.StartsWith("[?]"));
    }
}

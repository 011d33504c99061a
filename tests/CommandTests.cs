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
}

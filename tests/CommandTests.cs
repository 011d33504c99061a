// The host's typed commands, as a player at the program uses them.
using UnityEngine;
using Xunit;

public class CommandTests {
    // `call` does what an NGUI button wired to the method does: the world map's exit button, then the popup's OK. A
    // method no button calls, or a locked stage's disabled button, does nothing.
    [Fact]
    public void CallPressesButtons() {
        var game = new GameHost().Load("MainMenu");
        game.Wait(2.5f);
        game.Do("call StageButton[3].IsSelect");
        Assert.Null(Object.FindObjectOfType<StageInfoController>());

        game.Load("WorldMenu");
        game.Wait(4f);
        int gem = Envirement.Instance.playerInfo.gem;
        game.Do("call GemController.AddGem");
        Assert.Contains("[call] no button for GemController.AddGem", game.Output);
        Assert.Equal(gem, Envirement.Instance.playerInfo.gem);
        game.Do("call WorldMenuController.Exit");
        Assert.NotNull(Object.FindObjectOfType<ExitController>());
        game.Do("call ExitController.ExitStart");
        Assert.True(Engine.QuitRequested);
        Assert.Contains("[quit]", game.Output);
    }
}

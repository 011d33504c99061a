// The start of the game, as the program runs it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests {
    [Fact]
    public void LogoThenIntroThenTutorial() {
        var game = new GameHost().Load("Logo");
        // Waits up to 30 s for the tutorial; on failure the message shows the scenes passed and
        // the logged errors.
        bool reached = game.WaitFor(() => game.Scene == "Tutorial", 30f);
        Assert.True(reached, "scenes: " + string.Join(" -> ", game.Scenes) + "\n" + string.Join("\n", game.Errors));
        Assert.Equal(new List<string> { "Logo", "Intro", "Tutorial" }, game.Scenes);
        // Two more seconds catch errors raised just after the tutorial loads.
        game.Wait(2f);
        Assert.Empty(game.Errors);
    }
}

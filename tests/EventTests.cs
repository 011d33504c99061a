// Issue 7: the event modes - the flight tutorial (J2), the endless mission (J20), HappyLand (J21) and Halloween (J22),
// each run through its scene from the host's table as a player would, then the rules they rest on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EventTests {
    static Envirement Env => Envirement.Instance;

    // Screen point of the balloon, moved by (dx, dy) pixels: a finger there pushes the balloon away from it.
    static string TouchBy(float dx, float dy) {
        GameObject b = GameObject.FindGameObjectWithTag("balloon");
        Vector3 p = Camera.main.WorldToScreenPoint(b.transform.position);
        return "touch " + (p.x + dx).ToString("0") + " " + (p.y + dy).ToString("0");
    }

    static string Trace(GameHost game) {
        return "scenes: " + string.Join(" -> ", game.Scenes) + "\n" + string.Join("\n", game.Errors);
    }

    // J20: the run starts, a finger under the balloon lifts it through the air points, let go it falls to the deadly
    // bottom edge; the result pays out and saves the best score; the world map button leads back.
    [Fact]
    public void EndlessMissionRunsToResultAndBack() {
        var game = new GameHost().Load("InfinityFly_build");
        var core = UnityEngine.Object.FindObjectOfType<InfinityFlyGameController>();
        Assert.True(game.WaitFor(() => core.isStart, 10f), Trace(game));
        int gems = Env.playerInfo.gem;
        for (int i = 0; i < 120; i++) { game.Do(TouchBy(0, -200)); }
        game.Do("release");
        Assert.True(game.WaitFor(() => UnityEngine.Object.FindObjectOfType<InfinityFlyResultController>() != null, 15f), Trace(game));
        Assert.True(core.point > 0, "no air point collected");
        Assert.Equal(core.point * 10 + (int)core.mitter, Env.playerInfo.missionScore);
        Assert.Equal(gems + core.gempicec / 6, Env.playerInfo.gem);
        game.Wait(10f);
        game.Do("call InfinityFlyResultController.WorldMap");
        Assert.True(game.WaitFor(() => game.Scene == "WorldMenu", 5f), Trace(game));
        Assert.Empty(game.Errors);
    }
}

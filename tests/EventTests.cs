// The event modes - the flight tutorial, the endless mission, HappyLand and Halloween,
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

    // Steers the balloon to (x, y) as a player does - a finger on the far side of it - until it is within 0.6.
    static bool FlyTo(GameHost game, float x, float y, float seconds = 8f, Func<bool> until = null) {
        Transform b = GameObject.FindGameObjectWithTag("balloon").transform;
        for (int i = 0; i < seconds * 60; i++) {
            Vector2 d = new Vector2(x - b.position.x, y - b.position.y);
            if (d.magnitude < 0.6f || (until != null && until())) { game.Do("release"); return true; }
            d.Normalize();
            game.Do(TouchBy(-d.x * 150f, -d.y * 150f));
        }
        game.Do("release");
        return false;
    }

    static string Trace(GameHost game) {
        return "scenes: " + string.Join(" -> ", game.Scenes) + "\n" + string.Join("\n", game.Errors);
    }

    // The run starts, a finger under the balloon lifts it through the air points, alternating fingers steer it
    // far to the side, let go it falls to the deadly bottom edge; the result pays out and saves the best score; the
    // world map button leads back.
    [Fact]
    public void EndlessMissionRunsToResultAndBack() {
        var game = new GameHost().Load("InfinityFly_build");
        var core = UnityEngine.Object.FindObjectOfType<InfinityFlyGameController>();
        Assert.True(game.WaitFor(() => core.isStart, 10f), Trace(game));
        int gems = Env.playerInfo.gem;
        for (int i = 0; i < 120; i++) { game.Do(TouchBy(0, -200)); }
        Transform b = GameObject.FindGameObjectWithTag("balloon").transform;
        for (int i = 0; i < 1800 && Mathf.Abs(b.position.x) < 25f; i++) game.Do(i % 2 == 0 ? "touch 600 150" : "touch 680 150");
        Assert.True(Mathf.Abs(b.position.x) >= 25f);
        game.Do("release");
        Assert.True(game.WaitFor(() => UnityEngine.Object.FindObjectOfType<InfinityFlyResultController>() != null, 15f), Trace(game));
        Assert.True(core.point > 0, "no air point collected");
        Assert.Equal(core.point * 10 + (int)core.mitter, Env.playerInfo.missionScore);
        Assert.Equal(gems + core.gempicec / 6, Env.playerInfo.gem);
        game.Wait(10f);
        game.Do("call InfinityFlyResultController.WorldMap");
        Assert.True(game.WaitFor(() => game.Scene == "WorldMenu", 5f), Trace(game));
        Assert.True(game.Errors.Count == 0, Trace(game));
    }

    // The tutorial's 22 steps, each text closed by a tap and each flight task flown with a finger; the watered
    // flower ends it, and the world map follows.
    [Fact]
    public void TutorialStepsToTheWorldMap() {
        var game = new GameHost().Load("Tutorial");
        var core = UnityEngine.Object.FindObjectOfType<TutorialController>();
        Func<int, bool> at = n => game.WaitFor(() => core.tStep == n, 12f);
        Action tap = () => { game.Wait(0.6f); game.Do("call TutorialTextEditer.Click"); };
        Assert.True(at(1), Trace(game));
        game.Do("key Escape");                          // the pause window, closed by its button
        Assert.True(core.isPause);
        game.Do("call TutorialHUDController.PauseClose");
        Assert.False(core.isPause);
        tap(); tap();                                   // steps 2, 3: the balloon drops to the ground
        Assert.True(at(4), Trace(game));
        tap(); FlyTo(game, 7f, -4f, 8f, () => core.tStep == 6);    // 5: right
        Assert.True(at(6), Trace(game));
        tap(); FlyTo(game, -7f, -4f, 8f, () => core.tStep == 8);   // 7: left
        Assert.True(at(8), Trace(game));
        tap(); FlyTo(game, -7f, 4f, 8f, () => core.tStep == 10);   // 9: up
        Assert.True(at(10), Trace(game));
        tap();                                          // 11: down, by letting it sink
        Assert.True(at(12), Trace(game));
        tap();                                          // 13: free flight until the air runs low
        Assert.True(at(14), Trace(game));
        tap(); FlyTo(game, 6f, 0.6f); FlyTo(game, 6f, 3.5f, 8f, () => core.tStep == 16);   // 15: the air drops
        Assert.True(at(16), Trace(game));
        Assert.True(core.getAir > 0, "no air drop taken");
        tap(); tap();                                   // 17, 18: then the flower picture for 4 s
        Assert.True(at(19), Trace(game));
        tap();                                          // 20: water, then the flower
        FlyTo(game, -3f, -1f);
        Assert.Equal(1, core.water);
        FlyTo(game, -6f, -4f, 8f, () => core.GetClearNum() == 1);
        Assert.Equal(1, core.GetClearNum());
        game.Wait(0.6f);
        tap();                                          // 21 -> 22
        Assert.True(game.WaitFor(() => game.Scene == "WorldMenu", 6f), Trace(game));
        Assert.True(game.Errors.Count == 0, Trace(game));
    }

    // HappyLand from the world map's event window: a heart spent, a 60-second run kept aloft by a held finger,
    // the result, and a replay for another heart.
    [Fact]
    public void HappyLandSixtySecondsAndReplayForAHeart() {
        var game = new GameHost().Load("WorldMenu");
        game.Wait(3f);
        int hearts = Env.playerInfo.heart;
        game.Do("call IslandButton[6].HappyClickEvent");   // the HappyLand island, selected, then tapped again
        game.Do("call IslandButton[6].HappyClickEvent");
        game.Do("call HappyEventController.Play");
        game.Do("call PopupController.Ok");
        Assert.True(game.WaitFor(() => game.Scene == "HappyFly_build", 5f), Trace(game));
        Assert.Equal(hearts - 1, Env.playerInfo.heart);
        var core = UnityEngine.Object.FindObjectOfType<InfinityFlyGameController>();
        Assert.Equal(InfinityFlyGameController.MissionType.TYPE_HAPPY, core.game_type);
        Assert.True(game.WaitFor(() => core.isStart, 10f), Trace(game));
        game.Do("touch 640 60");
        Assert.False(game.WaitFor(() => !core.isStart, 59f));       // still flying before the minute is out
        Assert.True(game.WaitFor(() => !core.isStart, 2f));
        game.Do("release");
        Assert.True(game.WaitFor(() => UnityEngine.Object.FindObjectOfType<HappylandResultController>() != null, 7f), Trace(game));
        game.Wait(2f);
        hearts = Env.playerInfo.heart;
        game.Do("call HappylandResultController.Restart");
        game.Do("call PopupController.Ok");
        Assert.True(game.WaitFor(() => game.Scene == "HappyFly_build" && !UnityEngine.Object.FindObjectOfType<InfinityFlyGameController>().isStart, 5f), Trace(game));
        Assert.Equal(hearts - 1, Env.playerInfo.heart);
        Assert.True(game.Errors.Count == 0, Trace(game));
    }

    // Closing an event window gives the world map its focus back: its back button answers again.
    [Fact]
    public void EventWindowCloseGivesTheMapItsBackButton() {
        var game = new GameHost().Load("WorldMenu");
        game.Wait(3f);
        game.Do("call IslandButton[6].HappyClickEvent");
        game.Do("call IslandButton[6].HappyClickEvent");
        game.Do("call HappyEventController.Close");
        Assert.Equal(Envirement.Focus.WORLD, Env.isFocus);
        game.Do("call IslandButton[5].HalloClickEvent");
        game.Do("call IslandButton[5].HalloClickEvent");
        game.Do("call HalloEventController.Close");
        Assert.Equal(Envirement.Focus.WORLD, Env.isFocus);
    }

    // Halloween from the world map's event window: the balloon keeps to the middle, in the row of the next air
    // drop or gem piece the tiles bring, until six gem pieces are caught; then, left alone, it runs out of air; the
    // result pays a gem for them and the world map follows.
    [Fact]
    public void HalloweenRunsOutOfAirToResultAndBack() {
        var game = new GameHost().Load("WorldMenu");
        game.Wait(3f);
        int hearts = Env.playerInfo.heart;
        game.Do("call IslandButton[5].HalloClickEvent");   // the Halloween island, selected, then tapped again
        game.Do("call IslandButton[5].HalloClickEvent");
        game.Do("call HalloEventController.Play");
        game.Do("call PopupController.Ok");
        Assert.True(game.WaitFor(() => game.Scene == "HalloFly_build", 5f), Trace(game));
        Assert.Equal(hearts - 1, Env.playerInfo.heart);
        var core = UnityEngine.Object.FindObjectOfType<HalloGameController>();
        Assert.True(game.WaitFor(() => core.isStart, 10f), Trace(game));
        int gems = Env.playerInfo.gem;
        for (int i = 0; i < 20000 && core.gempicec < 6 && core.air > 0; i++)
            FlyTo(game, 0f, UnityEngine.Object.FindObjectsOfType<HalloAirItem>().Select(a => a.transform.position)
                .Concat(UnityEngine.Object.FindObjectsOfType<HalloGemPiece>().Select(g => g.transform.position))
                .Where(p => p.x > core.balloon.transform.position.x - 0.3f).OrderBy(p => p.x).FirstOrDefault().y, 0.1f);
        Assert.True(core.gempicec >= 6, "gem pieces: " + core.gempicec + " at " + core.mitter + " m");
        Assert.True(game.WaitFor(() => UnityEngine.Object.FindObjectOfType<HalloResultController>() != null, 90f), Trace(game));
        Assert.Equal(0, core.air);
        Assert.Equal(core.getAir * 10 + (int)core.mitter, Env.playerInfo.missionScore);
        Assert.Equal(gems + core.gempicec / 6, Env.playerInfo.gem);
        game.Wait(12f);
        game.Do("call HalloResultController.WorldMap");
        Assert.True(game.WaitFor(() => game.Scene == "WorldMenu", 5f), Trace(game));
        Assert.True(game.Errors.Count == 0, Trace(game));
    }

    // Starts a run of the scene, its balloon held still (no fall), and returns the game controller.
    static T Started<T>(GameHost game, string scene, Func<T, bool> isStart) where T : UnityEngine.Object {
        game.Load(scene);
        T core = UnityEngine.Object.FindObjectOfType<T>();
        Assert.True(game.WaitFor(() => isStart(core), 10f), Trace(game));
        GameObject.FindGameObjectWithTag("balloon").GetComponent<Rigidbody2D>().gravityScale = 0f;
        return core;
    }

    // A Halloween heart touched while the balloon is oiled is refused, and caught once the oil is gone.
    [Fact]
    public void HalloHeartTouchedOiledIsCaughtLater() {
        var game = new GameHost();
        var core = Started<HalloGameController>(game, "HalloFly_build", c => c.isStart);
        core.air = 1000;
        core.tileMoveSpeed = 0f;
        core.balloon.SetBalloonControll(false);
        GameObject heart = UnityEngine.Object.Instantiate(UnityEngine.Object.FindObjectsOfType<HalloBlock>().SelectMany(b => b.heartList).First());
        heart.transform.position = new Vector3(30f, 30f, 0f);
        heart.SetActive(true);
        game.Step();
        core.balloon.OilShower();
        game.Step();
        heart.transform.position = core.balloon.transform.position;
        game.Wait(0.5f);
        int hearts = core.heartCount;
        Assert.True(game.WaitFor(() => !core.balloon.isOil, 8f));
        heart.transform.position = core.balloon.transform.position;
        game.Wait(0.5f);
        Assert.Equal(hearts + 1, core.heartCount);
    }

    // Pausing, then losing the phone's focus, keeps one pause window in the endless run and in the Halloween run.
    [Fact]
    public void PauseThenHomeKeepsOnePauseWindow() {
        var game = new GameHost();
        Started<InfinityFlyGameController>(game, "InfinityFly_build", c => c.isStart);
        game.Do("call InfinityFlyHUDController.Pause");
        game.Do("home");
        game.Do("return");
        Assert.Single(UnityEngine.Object.FindObjectsOfType<PauseController>());
        Started<HalloGameController>(game, "HalloFly_build", c => c.isStart);
        game.Do("call HalloHUDController.Pause");
        game.Do("home");
        game.Do("return");
        Assert.Single(UnityEngine.Object.FindObjectsOfType<PauseController>());
    }

    // The tiles that follow come from the groups of the level the distance has reached: A only at first, never A or
    // B past 4500 m in the endless mission; A only at first, never A past 1300 m in the Halloween run.
    [Fact]
    public void TilesComeFromTheGroupsOfTheLevel() {
        var game = new GameHost();
        var fly = Started<InfinityFlyGameController>(game, "InfinityFly_build", c => c.isStart);
        var flyTiles = Placeholders.Field(typeof(InfinityFlyGameController), "TileList");
        Func<System.Collections.Generic.List<string>> flyNames = () =>
            ((System.Collections.Generic.List<InfinityFlyBlock>)flyTiles.GetValue(fly)).Select(t => t.name).ToList();
        fly.tileMoveSpeed = 100f;
        var seen = new System.Collections.Generic.HashSet<string>();
        for (int i = 0; i < 120; i++) { game.Step(); seen.UnionWith(flyNames()); }
        Assert.Contains(seen, n => n.StartsWith("FlyA"));
        Assert.All(seen, n => Assert.True(n.StartsWith("FlyA") || n.StartsWith("FlyTile0"), n));
        fly.mitter = 4600f;
        game.Wait(0.5f);
        seen.Clear();
        for (int i = 0; i < 120; i++) { game.Step(); seen.UnionWith(flyNames().Skip(1)); }
        Assert.NotEmpty(seen);
        Assert.All(seen, n => Assert.True(n.StartsWith("FlyC") || n.StartsWith("FlyD") || n.StartsWith("FlyE"), n));

        var hallo = Started<HalloGameController>(game, "HalloFly_build", c => c.isStart);
        var halloTiles = Placeholders.Field(typeof(HalloGameController), "TileList");
        Func<System.Collections.Generic.List<string>> halloNames = () =>
            ((System.Collections.Generic.List<HalloBlock>)halloTiles.GetValue(hallo)).Select(t => t.name).ToList();
        hallo.tileMoveSpeed = 150f;
        hallo.air = 1000;
        seen.Clear();
        for (int i = 0; i < 60; i++) { game.Step(); seen.UnionWith(halloNames()); }
        Assert.All(seen, n => Assert.True(n.StartsWith("HalloA") || n.StartsWith("HalloTile0"), n));
        hallo.mitter = 1400f;
        game.Wait(0.3f);
        seen.Clear();
        for (int i = 0; i < 60; i++) { game.Step(); seen.UnionWith(halloNames().Skip(1)); }
        Assert.NotEmpty(seen);
        Assert.DoesNotContain(seen, n => n.StartsWith("HalloA"));
        Assert.True(game.Errors.Count == 0, Trace(game));
    }

    // The result pays a gem for each six gem pieces and each heart caught, and keeps the best score: a poorer run
    // leaves it, and only the score goes to its leaderboard. Replaying the endless mission takes an ad.
    [Fact]
    public void ResultPaysPiecesAndKeepsTheBestScore() {
        var game = new GameHost();
        var core = Started<InfinityFlyGameController>(game, "InfinityFly_build", c => c.isStart);
        int gems = Env.playerInfo.gem, hearts = Env.playerInfo.heart;
        core.point = 3; core.mitter = 250.7f; core.gempicec = 13; core.heartCount = 2;
        core.SetGameOver();
        Assert.True(game.WaitFor(() => UnityEngine.Object.FindObjectOfType<InfinityFlyResultController>() != null, 6f), Trace(game));
        Assert.Equal(280, Env.playerInfo.missionScore);
        Assert.Equal(gems + 2, Env.playerInfo.gem);
        Assert.Equal(hearts + 2, Env.playerInfo.heart);
        game.Wait(12f);
        game.Do("call InfinityFlyResultController.Restart");
        game.Do("call PopupController.Ok");
        Assert.True(game.WaitFor(() => game.Scene == "InfinityFly_build" && UnityEngine.Object.FindObjectOfType<InfinityFlyResultController>() == null, 10f), Trace(game));

        core = UnityEngine.Object.FindObjectOfType<InfinityFlyGameController>();
        Assert.True(game.WaitFor(() => core.isStart, 10f), Trace(game));
        core.point = 1; core.mitter = 20f;
        core.SetGameOver();
        Assert.True(game.WaitFor(() => UnityEngine.Object.FindObjectOfType<InfinityFlyResultController>() != null, 6f), Trace(game));
        Assert.Equal(280, Env.playerInfo.missionScore);
        Assert.Equal(2, Env.playerInfo.missionCount);
        Assert.Equal(new[] { "SetMissionScore 280" }, SocialController.Instance.requests.Where(r => r.StartsWith("SetMissionScore")));
        Assert.True(game.Errors.Count == 0, Trace(game));
    }

    // Ways a run ends: a skull of smoke from the Halloween death port bursts the balloon; the Halloween ghosts at the
    // left edge empty the air; HappyLand's replay without a heart opens the heart store instead; the tutorial out of
    // air stops after its fall.
    [Fact]
    public void DeathPaths() {
        var game = new GameHost();
        var port = Started<HalloGameController>(game, "HalloFly_build", c => c.isStart);
        GameObject deathPort = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Game/Hallo/HalloDeathPortObject"));
        deathPort.GetComponent<HalloDeathPortObject>().Init();
        HalloSkullCloudObject skull = null;
        for (int i = 0; i < 16 && skull == null; i++) {
            port.air = 50;   // kept flying until the skull rises (8 to 15 s)
            game.Wait(1f);
            skull = deathPort.GetComponentInChildren<HalloSkullCloudObject>();
        }
        Assert.NotNull(skull);
        port.balloon.transform.position = skull.transform.position;
        Assert.True(game.WaitFor(() => port.air == 0, 1f), Trace(game));

        var hallo = Started<HalloGameController>(game, "HalloFly_build", c => c.isStart);
        Assert.True(hallo.air > 10);
        FlyTo(game, -9.5f, 0f, 8f, () => hallo.air == 0);
        Assert.Equal(0, hallo.air);
        Assert.True(game.WaitFor(() => UnityEngine.Object.FindObjectOfType<HalloResultController>() != null, 7f), Trace(game));

        var happy = Started<InfinityFlyGameController>(game, "HappyFly_build", c => c.isStart);
        happy.PlayTime = 0.5f;
        Assert.True(game.WaitFor(() => UnityEngine.Object.FindObjectOfType<HappylandResultController>() != null, 7f), Trace(game));
        Env.playerInfo.heart = 0;
        game.Wait(2f);                                  // the result's buttons show
        game.Do("call HappylandResultController.Restart");
        game.Do("call PopupController.Ok");
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<HeartStoreController>());
        Assert.Equal("HappyFly_build", game.Scene);

        var tutorial = Started<TutorialController>(game, "Tutorial", c => c.tStep == 1);
        tutorial.playTutorial = true;
        tutorial.air = 0;
        game.Wait(1f);
        Assert.Equal(BalloonController.BalloonState.STATE_DEATH, tutorial.balloon._state);
        Assert.False(tutorial.isPause);
        game.Wait(5f);
        Assert.True(tutorial.isPause);
        Assert.True(game.Errors.Count == 0, Trace(game));
    }
}

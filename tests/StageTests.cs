// Playing a stage (flight, items, pause, game over, result), built from the host's table and stepped as
// the program runs it; then the rules those jobs rest on.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class StageTests {
    // A fresh game on stage (area, stage) of the table, the first-play HUD helper already seen, flight started.
    internal static GameController Play(GameHost game, int area = 0, int stage = 0) {
        Envirement env = Envirement.Instance;
        env.playerInfo.HelperHUD = 1;
        env.SetSelectArea(area);
        env.GetArea(area).selectStage = stage;
        game.Load("stage_build");
        GameController core = Object.FindObjectOfType<GameController>();
        Assert.True(game.WaitFor(() => core.isStart, 10f), string.Join("\n", game.Errors));
        return core;
    }

    internal static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    internal static GameObject Placed(string name) {
        return Object.FindObjectsOfType<Transform>().Select(t => t.gameObject)
            .First(g => g.name == name + "(Clone)" && g.activeInHierarchy);
    }

    // Touches push the balloon through the water drops into the flower of stage 1-1 -> Result, next stage open.
    [Fact]
    public void FlyStageOneToTheResult() {
        var game = new GameHost();
        GameController core = Play(game);
        Vector3 start = core.balloon.transform.position;
        game.Do("touch 364 243");   // below-left of the balloon: pushed up and right
        Assert.True(game.WaitFor(() => core.balloon._state == BalloonController.BalloonState.STATE_CLEAR, 2f),
            "at " + core.balloon.transform.position + ", water " + core.totalwater);
        game.Do("release");
        Assert.True(core.balloon.transform.position.x > start.x + 5f);
        Assert.Equal(2, core.totalwater);
        Assert.True(game.WaitFor(() => Find<ResultController>() != null, 6f));
        Assert.True(Envirement.Instance.GetStageInfo(0, 0).isClear);
        Assert.True(Envirement.Instance.GetStageInfo(0, 1).isOpen);
        Assert.Equal(1, Envirement.Instance.GetArea(0).selectStage);
        Assert.Empty(game.Errors);
    }

    // Left alone the balloon drains air until it bursts -> GameOver.
    [Fact]
    public void AirRunsOutToGameOver() {
        var game = new GameHost();
        GameController core = Play(game);
        core.air = 3;
        Assert.True(game.WaitFor(() => core.balloon._state == BalloonController.BalloonState.STATE_DEATH, 5f));
        Assert.True(game.WaitFor(() => Find<GameOverController>() != null, 6f));
        Assert.True(core.isPause);
        Assert.Empty(game.Errors);
    }

    // An item in a slot: its effect, the saved count spent, the slot emptied.
    [Fact]
    public void ItemSlotShieldAndCharger() {
        var game = new GameHost();
        PlayerInfo p = Envirement.Instance.playerInfo;
        p.AddItem(Envirement.ItemInfo.AIR_CHARGER, 1);
        p.AddItem(Envirement.ItemInfo.SHIELD, 2);
        p.AddItemSlot(Envirement.ItemInfo.AIR_CHARGER);
        p.AddItemSlot(Envirement.ItemInfo.SHIELD);
        GameController core = Play(game);
        Assert.Equal(2, Object.FindObjectsOfType<GameItem>().Length);

        int air = core.air;
        game.Do("call GameItem[0].OnClicked");
        Assert.InRange(core.air, System.Math.Min(air + 50, p.maxAir) - 1, System.Math.Min(air + 50, p.maxAir));
        Assert.Equal(0, p.GetItemCount(Envirement.ItemInfo.AIR_CHARGER));
        game.Wait(10.5f);   // the slots' delay
        game.Do("call GameItem[0].OnClicked");
        Assert.True(core.balloon.isShield);
        Assert.Equal(1, p.GetItemCount(Envirement.ItemInfo.SHIELD));
        Assert.Equal(new[] { -1, -1, -1, -1 }, p.itemslot);
        Engine.Reset();
        PlayerInfo saved = Envirement.Instance.playerInfo;
        Assert.Equal(1, saved.GetItemCount(Envirement.ItemInfo.SHIELD));
        Assert.Equal(-1, saved.itemslot[0]);
    }

    // Escape pauses (objects and balloon frozen), music toggles, resume goes on; focus loss pauses; restart
    // spends a heart.
    [Fact]
    public void PauseResumeAndRestart() {
        var game = new GameHost();
        GameController core = Play(game);
        game.Do("key Escape");
        Assert.True(core.isPause);
        Assert.NotNull(Find<PauseController>());
        Assert.True(Object.FindObjectsOfType<DamageObject>().All(o => o.isTimeStop));
        Vector3 at = core.balloon.transform.position;
        int air = core.air;
        game.Wait(2f);
        Assert.Equal(at, core.balloon.transform.position);
        Assert.Equal(air, core.air);

        bool bgm = Envirement.Instance.isBGM;
        game.Do("call PauseController.BGMSetValue");   // the music toggle
        Assert.Equal(!bgm, Envirement.Instance.isBGM);

        game.Do("call PauseController.Close");
        Assert.Equal(1, GameObject.FindGameObjectWithTag("SFX").transform.childCount);   // the clicks' sounds played and went: the template alone
        Assert.False(core.isPause);
        Assert.True(Object.FindObjectsOfType<DamageObject>().All(o => !o.isTimeStop));
        game.Wait(1.5f);
        Assert.NotEqual(at, core.balloon.transform.position);

        int hearts = Envirement.Instance.playerInfo.heart;
        game.Do("home");   // the phone leaves the game: paused
        Assert.True(core.isPause);
        game.Do("call PauseController.OpenReStartPopup");
        game.Do("call PopupController.Ok");
        Assert.Equal(hearts - 1, Envirement.Instance.playerInfo.heart);
        Assert.True(game.WaitFor(() => game.Scenes.Count(s => s == "stage_build") == 2, 10f),
            string.Join(" -> ", game.Scenes));
        Assert.Contains("Loading", game.Scenes);
    }

    // A focus loss while the pause window is open keeps that one window; closing it resumes the stage.
    [Fact]
    public void FocusLossWhilePausedKeepsOneWindow() {
        var game = new GameHost();
        GameController core = Play(game);
        game.Do("call HUDController.Pause");
        game.Do("home");
        Assert.Single(Object.FindObjectsOfType<PauseController>());
        game.Do("call PauseController.Close");
        Assert.False(core.isPause);
        Assert.Empty(Object.FindObjectsOfType<PauseController>());
    }

    // The share sheet takes the phone's focus and gives it back: the pause window shows, resuming goes on.
    [Fact]
    public void ShareLeavesThePauseWindow() {
        var game = new GameHost();
        GameController core = Play(game);
        game.Do("call ShareSNS.ShareSns");
        Assert.True(game.WaitFor(() => game.Output.Any(l => l.StartsWith("[share] ")), 5f));
        Assert.NotNull(Find<PauseController>());
        int air = core.air;
        game.Do("call PauseController.Close");
        game.Wait(2f);
        Assert.True(core.air < air);
    }

    // Game over -> continue after an ad (half air), then again for 20 gems (full air); or leave to the stage map.
    [Fact]
    public void GameOverContinueAdThenGemsThenLeave() {
        var game = new GameHost();
        GameController core = Play(game);
        PlayerInfo p = Envirement.Instance.playerInfo;
        core.DeathEvent(Vector3.zero);
        GameOverShown(game);
        int shown = AdsShown();
        game.Do("call GameOverController.ContinueFree");
        game.Do("call PopupController.Ok");
        Assert.Equal(shown + 1, AdsShown());
        Assert.True(game.WaitFor(() => Find<GameOverController>() == null, 3f));
        Assert.Equal(Mathf.RoundToInt(p.maxAir * Envirement.Instance.GetSelectAvatar().defaultAir * 0.5f), core.air);
        Assert.Equal(1, core.continueCount);
        Assert.False(core.isPause);

        p.gem = 25;
        game.Wait(3.5f);   // past the immortal time after a continue
        core.DeathEvent(Vector3.zero);
        GameOverShown(game);
        game.Do("call GameOverController.SpendGem");
        game.Do("call PopupController.Ok");
        Assert.Equal(5, p.gem);
        Assert.Equal(Mathf.RoundToInt(p.maxAir * Envirement.Instance.GetSelectAvatar().defaultAir), core.air);
        Assert.Equal(2, core.continueCount);

        game.Wait(3.5f);
        core.DeathEvent(Vector3.zero);
        GameOverShown(game);
        game.Do("call GameOverController.Stage");
        Assert.True(game.WaitFor(() => game.Scene == "MainMenu", 3f));
    }

    // The game-over window shown; a tap skips its effect to its buttons.
    static void GameOverShown(GameHost game) {
        Assert.True(game.WaitFor(() => Find<GameOverController>() != null, 7f));
        game.Do("touch 640 600");
        game.Do("release");
    }

    static int AdsShown() {
        return Advertisement.Requests.Concat(AppLovin.Requests).Count(r => r.StartsWith("Show"));
    }

    // The result's score, stars, gems and saved record; next stage spends a heart and plays stage 2.
    [Fact]
    public void ResultSavesAndGoesToTheNextStage() {
        var game = new GameHost();
        GameController core = Play(game);
        int gems = Envirement.Instance.playerInfo.gem, hearts = Envirement.Instance.playerInfo.heart;
        game.Do("touch 364 243");
        Assert.True(game.WaitFor(() => core.balloon._state == BalloonController.BalloonState.STATE_CLEAR, 2f));
        game.Do("release");
        Assert.True(game.WaitFor(() => Find<ResultController>() != null, 6f));
        game.Do("touch 640 600");   // a tap skips the count-up
        game.Do("release");
        StageInfo s = Envirement.Instance.GetStageInfo(0, 0);
        Assert.Equal(3, s.starCount);   // a clear in under a second beats 85 % of the stage's best
        Assert.True(s.score > 0);
        Assert.Equal(gems + 2, Envirement.Instance.playerInfo.gem);
        Assert.Equal(3, Envirement.Instance.playerInfo.mileage);
        Assert.Equal(1, Envirement.Instance.playerInfo.isQuest2Count);

        game.Do("call ResultController.NextStage");
        Assert.Equal(hearts - 1, Envirement.Instance.playerInfo.heart);
        Assert.True(game.WaitFor(() => game.Scenes.Count(x => x == "stage_build") == 2, 10f));
        game.Step();
        Assert.Equal(1, Find<GameController>().stage);
    }

    // The result's avatar gets its animator (loaded untyped), with no warning.
    [Fact]
    public void ResultAvatarHasItsAnimator() {
        var game = new GameHost();
        GameController core = Play(game);
        game.Do("touch 364 243");
        Assert.True(game.WaitFor(() => core.balloon._state == BalloonController.BalloonState.STATE_CLEAR, 2f));
        game.Do("release");
        Assert.True(game.WaitFor(() => Find<ResultController>() != null, 6f));
        var avatar = (GameObject)Placeholders.Field(typeof(ResultController), "avatarObj").GetValue(Find<ResultController>());
        Assert.NotNull(avatar.GetComponent<Animator>().runtimeAnimatorController);
        Assert.DoesNotContain(game.Output, l => l.StartsWith("Warning:"));
    }

    // ---- rules ----

    // Every stage of the five areas has its data: the balloon placed, flowers, water enough for them, no errors.
    [Fact]
    public void EveryStageLoads() {
        var game = new GameHost();
        for (int a = 0; a < 5; a++)
            for (int s = 0; s < 10; s++) {
                Envirement.Instance.SetSelectArea(a);
                Envirement.Instance.GetArea(a).selectStage = s;
                game.Output.Clear();
                game.Load("stage_build");
                game.Step();
                GameController core = Find<GameController>();
                string at = "stage " + (a + 1) + "-" + (s + 1);
                Assert.True(game.Output.Contains("True"), at + ": " + string.Join("\n", game.Output));
                Assert.Equal(s, core.stage);
                Assert.True(core.GetMaxClear() > 0, at);
                int need = Object.FindObjectsOfType<FlowerController>().Sum(f => f.needWater);
                Assert.True(core.maxWater >= need, at);
                Assert.Empty(game.Errors);
            }
    }

    // Air drains 1 a second idle, 2 while pushed; items refill up to the caps; a full tank or can refuses more.
    [Fact]
    public void AirDrainAndCaps() {
        var game = new GameHost();
        GameController core = Play(game);
        PlayerInfo p = Envirement.Instance.playerInfo;
        core.balloon.SetBalloonControll(false);   // hold still
        int air = core.air;
        game.Wait(3f);
        Assert.InRange(air - core.air, 2, 3);
        core.balloon.SetBalloonControll(true);
        air = core.air;
        game.Do("touch 640 100");
        game.Wait(3f);
        game.Do("release");
        Assert.InRange(air - core.air, 5, 7);

        core.air = p.maxAir - 2;
        Assert.True(core.GetAir(5));
        Assert.Equal(p.maxAir, core.air);
        Assert.False(core.GetAir(1));
        core.water = p.maxWater;
        Assert.False(core.GetWater(1));
        Assert.Equal(p.maxWater, core.water);
    }

    // Stars: 1 below 70 % of the stage's best score, 2 from 70 %, 3 from 85 %; gems only for new stars.
    [Fact]
    public void StarThresholdsAndGems() {
        var game = new GameHost();
        GameController core = Play(game, 0, 3);
        core.balloon._state = BalloonController.BalloonState.STATE_CLEAR;
        core.PauseGame(true);
        int[] stars = new int[3];
        int gems = Envirement.Instance.playerInfo.gem;
        float[] shares = { 0.5f, 0.75f, 0.9f };
        for (int i = 0; i < 3; i++) {
            // no air or water: the time part alone makes the share of the best score
            core.totalair = 0;
            core.totalwater = 0;
            core.PlayTime = Mathf.Clamp(1.1f * (core.stage - 1), 1f, 1000f) * 1000f / (core.maxScore * shares[i]);
            var result = (GameObject)Object.Instantiate(Resources.Load("Game/UI/Result"));
            result.GetComponent<ResultController>().Init();
            stars[i] = Envirement.Instance.GetStageInfo(0, 3).starCount;
            Object.Destroy(result);
            game.Step();
        }
        Assert.Equal(new[] { 1, 2, 3 }, stars);
        Assert.Equal(gems + 1 + 1, Envirement.Instance.playerInfo.gem);   // 1 for the 2nd star, 1 for the 3rd
        Assert.True(Envirement.Instance.GetStageInfo(0, 4).isOpen);
    }

    // A continue costs 20 gems per continue so far; without enough gems the popup leads to the gem store.
    [Fact]
    public void ContinueCostAndNoGems() {
        var game = new GameHost();
        GameController core = Play(game);
        core.continueCount = 3;
        Envirement.Instance.playerInfo.gem = 59;
        core.DeathEvent(Vector3.zero);
        GameOverShown(game);
        var label = (UILabel)Placeholders.Field(typeof(GameOverController), "gemCount").GetValue(Find<GameOverController>());
        Assert.Equal("60", label.text);
        game.Do("call GameOverController.SpendGem");
        game.Do("call PopupController.Ok");
        Assert.Equal(59, Envirement.Instance.playerInfo.gem);
        Assert.NotNull(Find<GemStoreController>());
        Assert.NotNull(Find<GameOverController>());
        Assert.Equal(3, core.continueCount);
    }

    // Time stop freezes the obstacles for its time; the slots wait out a delay after a use; the magnet pulls drops.
    [Fact]
    public void ItemSpendingRules() {
        var game = new GameHost();
        PlayerInfo p = Envirement.Instance.playerInfo;
        p.AddItem(Envirement.ItemInfo.MAGNET, 1);
        p.AddItem(Envirement.ItemInfo.TIMESTOP, 1);
        p.AddItemSlot(Envirement.ItemInfo.MAGNET);
        p.AddItemSlot(Envirement.ItemInfo.TIMESTOP);
        GameController core = Play(game);
        Assert.Equal(2, Object.FindObjectsOfType<GameItem>().Length);

        Tap(game, Envirement.ItemInfo.TIMESTOP);   // every obstacle stops
        Assert.True(core.isTimeStop);
        Assert.True(Object.FindObjectsOfType<DamageObject>().All(o => o.isTimeStop));
        Assert.Equal(0, p.GetItemCount(Envirement.ItemInfo.TIMESTOP));
        Tap(game, Envirement.ItemInfo.MAGNET);   // within the delay: nothing
        Assert.Equal(1, p.GetItemCount(Envirement.ItemInfo.MAGNET));
        game.Wait(10.5f);
        Assert.False(core.isTimeStop);
        Tap(game, Envirement.ItemInfo.MAGNET);   // its reach pulls the drops
        Assert.Equal(0, p.GetItemCount(Envirement.ItemInfo.MAGNET));
        GameObject drop = Placed("WaterItem");
        core.balloon.SetBalloonControll(false);
        core.balloon.transform.position = drop.transform.position + new Vector3(-2.5f, 0f, 0f);
        Assert.True(game.WaitFor(() => core.totalwater > 0, 2f));
    }

    // What the slot's button does.
    static void Tap(GameHost game, Envirement.ItemInfo item) {
        game.Do("call GameItem[" + System.Array.FindIndex(Object.FindObjectsOfType<GameItem>(), g => g.item == item) + "].OnClicked");
    }

    // An item found in the stage works at once and spends nothing saved.
    [Fact]
    public void FoundItemIsFree() {
        var game = new GameHost();
        GameController core = Play(game, 0, 4);
        core.balloon.SetBalloonControll(false);
        GameObject shield = Placed("Reward_SHIELD");
        core.balloon.transform.position = shield.transform.position;
        Assert.True(game.WaitFor(() => core.balloon.isShield, 1f));
        Assert.False(shield.activeSelf);
        Assert.Equal(0, Envirement.Instance.playerInfo.GetItemCount(Envirement.ItemInfo.SHIELD));
    }

    // An item box (stage 5-8) opens at the balloon's touch and lifts out an item, which can be taken only once the
    // lift ends.
    [Fact]
    public void ItemBoxLiftsOutAnItem() {
        var game = new GameHost();
        Random.InitState(2);   // the box is kept (a box stays or goes at random)
        GameController core = Play(game, 4, 7);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject box = Placed("ItemBox");
        b.transform.position = box.transform.position;
        GameObject item = null;
        Assert.True(game.WaitFor(() => (item = box.transform.Find("Spawner").GetComponentInChildren<ItemController>()?.gameObject) != null, 1f));
        Assert.False(item.GetComponent<Collider2D>().enabled);
        b.transform.position = box.transform.position + new Vector3(-3f, 0f, 0f);
        game.Wait(0.6f);
        Assert.True(item.GetComponent<Collider2D>().enabled);
        b.transform.position = item.transform.position;
        Assert.True(game.WaitFor(() => !item.activeSelf, 2.5f));   // taken: its effect plays, then it goes
        Assert.Empty(game.Errors);
    }

    // A helper's range: the balloon flies in, the HUD's helper crosses the screen, the gifts parachute down, one caught
    // gives an item.
    [Fact]
    public void HelperDropsGifts() {
        var game = new GameHost();
        GameController core = Play(game, 0, 2);
        Helper helper = Find<Helper>();
        Placeholders.Field(typeof(Helper), "isHelper").SetValue(helper, true);   // the helper shows up (a coin flip)
        core.balloon.SetBalloonControll(false);
        core.balloon.transform.position = helper.transform.position + new Vector3(-1f, 2f, 0f);
        Assert.True(game.WaitFor(() => Object.FindObjectsOfType<HelpItem>().Length == 2, 1f));
        var plane = (TweenPosition)Placeholders.Field(typeof(HUDController), "helper").GetValue(core.hud);
        Assert.Equal(640f + 1700f, plane.from.x);   // it sets out past the right edge of the 1280-wide screen
        Assert.True(game.WaitFor(() => Object.FindObjectsOfType<HelpItem>().Length == 1, 5f));
    }

    // Obstacles: electric wire holds then lets go, missiles hurt, a shield keeps a stone off, without it the stone
    // bursts the balloon.
    [Fact]
    public void ObstaclesDamageKillHoldAndShield() {
        var game = new GameHost();
        GameController core = Play(game, 4, 9);   // area 5: electric, missiles, stones
        BalloonController b = core.balloon;

        GameObject wire = Placed("Electric");
        b.transform.position = wire.transform.position + new Vector3(0f, -0.9f, 0f);
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_HOLD, 1f));
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_IDLE, 3f));

        GameObject box = Placed("MissileBox");
        b.SetBalloonControll(false);
        Random.InitState(3);   // where the missiles aim, near the balloon
        b.transform.position = box.transform.position + new Vector3(2.5f, 2.5f, 0f);
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_DAMAGE, 2f));
        b.SetIdle();
        b.SetBalloonControll(true);

        b.GetShield(5f);
        GameObject stone = Placed("Stone");
        b.transform.position = stone.transform.position + new Vector3(0f, -0.9f, 0f);
        game.Wait(0.3f);
        Assert.Equal(BalloonController.BalloonState.STATE_IDLE, b._state);
        Assert.True(core.air > 0);

        game.Wait(5f);   // shield over
        Assert.False(b.isShield);
        Assert.True(core.DamageEvent(b.transform.position + Vector3.right));
        Assert.Equal(BalloonController.BalloonState.STATE_DAMAGE, b._state);
        b.SetIdle();
        b.transform.position = stone.transform.position + new Vector3(0f, -0.9f, 0f);
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_DEATH, 1f));
        Assert.Equal(0, core.air);
    }

    // A bird woken by the balloon flying near chases it and hurts it on touch, then flies home.
    [Fact]
    public void BirdChasesAndHurts() {
        var game = new GameHost();
        GameController core = Play(game, 0, 2);
        BalloonController b = core.balloon;
        GameObject bird = Placed("Bird");
        Vector3 home = bird.transform.position;
        b.transform.position = home + new Vector3(1.5f, 0f, 0f);
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_DAMAGE, 2f), "bird at " + bird.transform.position);
        Assert.NotEqual(home, bird.transform.position);
        b.transform.position = home + new Vector3(-20f, -6f, 0f);
        Assert.True(game.WaitFor(() => bird.transform.position == home, 8f), "bird at " + bird.transform.position);
        Assert.Empty(game.Errors);
    }

    // The ice's freeze (3 s in stage 3-3) lasts its time once.
    [Fact]
    public void IceFreezesForItsTime() {
        var game = new GameHost();
        BalloonController b = Play(game, 2, 2).balloon;
        b.SetBalloonControll(false);
        b.transform.position = Placed("IceFire").transform.position;
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_FROZEN, 1f));
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_IDLE, 3.5f));
    }

    // The mouse chasing the balloon goes back to its round when the balloon leaves during a time stop, or is hurt.
    [Fact]
    public void MouseGoesBackToItsRound() {
        var game = new GameHost();
        Random.InitState(1);
        GameController core = Play(game, 0, 3);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject mouse = Placed("Mouse");
        Transform body = mouse.GetComponent<MouseObject>().mouseTrans;
        Vector3 at = mouse.transform.position + new Vector3(2f, 2f, 0f);
        b.transform.position = at;
        game.Wait(1f);
        core.SetTimeStop(true);
        b.transform.position = at + new Vector3(20f, 20f, 0f);
        game.Wait(0.5f);
        core.SetTimeStop(false);
        game.Wait(8f);
        Assert.InRange(body.position.x - mouse.transform.position.x, -3.5f, 3.5f);
        b.transform.position = at;
        game.Wait(1f);
        b.StartDamage(at + new Vector3(1f, 0f, 0f));
        for (int i = 0; i < 240; i++) {
            b.transform.position = at;
            game.Step();
        }
        Assert.InRange(body.position.x - mouse.transform.position.x, -3.5f, 3.5f);
        Assert.Empty(game.Errors);
    }

    // The stage data's decimals read the same on a phone whose language writes a decimal comma.
    [Fact]
    public void StageDataReadsInAnyLocale() {
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try {
            Play(new GameHost());   // 1-1: "ps:4.5,0,0"
            Assert.Contains(Object.FindObjectsOfType<WaterItem>(), w => w.transform.position.x == 4.5f);
        } finally {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }
    }

    // A trap (stage 1-2) moves again after a time stop.
    [Fact]
    public void TrapMovesAgainAfterATimeStop() {
        var game = new GameHost();
        GameController core = Play(game, 0, 1);
        GameObject trap = Placed("Trap");
        core.SetTimeStop(true);
        core.SetTimeStop(false);
        Assert.True(trap.GetComponent<Animation>().enabled);
        Assert.Empty(game.Errors);
    }

    // Ice freezes the balloon for a while, fire hurts; a touched drum drops oil that makes the balloon refuse water.
    [Fact]
    public void IceFreezesAndOilSlicks() {
        var game = new GameHost();
        GameController core = Play(game, 2, 2);   // area 3: ice and fire
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        b.transform.position = Placed("IceFire").transform.position;
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_FROZEN, 1f));
        game.Wait(2f);
        Assert.Equal(BalloonController.BalloonState.STATE_FROZEN, b._state);
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_IDLE, 6f));
        b.transform.position = Placed("Fire").transform.position;
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_DAMAGE, 1f));

        game = new GameHost();
        core = Play(game, 1, 2);   // area 2: a drum
        b = core.balloon;
        b.SetBalloonControll(false);
        GameObject drum = Placed("Drum");
        b.transform.position = drum.transform.position;
        game.Step();
        b.transform.position = drum.transform.position + new Vector3(0f, -1.5f, 0f);
        Assert.True(game.WaitFor(() => b.isOil, 5f));
        Assert.False(core.GetWater(1));
        b.transform.position = drum.transform.position + new Vector3(-4f, -1.5f, 0f);   // out from under the spout
        Assert.True(game.WaitFor(() => !b.isOil, 6f));
        Assert.True(core.GetWater(1));
    }

    // A flower not yet watered glitters: each burst removes itself and the flower starts the next.
    [Fact]
    public void FlowerGlitterComesAgain() {
        var game = new GameHost();
        Play(game);
        Transform flower = Placed("Flower").transform;
        GameObject burst = flower.GetComponentsInChildren<ParticleSystem>().Single(p => p.gameObject.activeSelf).gameObject;
        Assert.True(game.WaitFor(() => burst == null, 3f));
        game.Step();
        Assert.Single(flower.GetComponentsInChildren<ParticleSystem>());
        Assert.Empty(game.Errors);
    }

    // Triggers: a drop counts only the balloon's own collider (not the magnet reach); a flower wants enough water.
    [Fact]
    public void TriggerDispatch() {
        var game = new GameHost();
        GameController core = Play(game);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject flower = Placed("Flower");
        b.transform.position = flower.transform.position;
        game.Wait(0.2f);
        Assert.False(flower.GetComponent<FlowerController>().isClear);

        GameObject drop = Placed("WaterItem");
        GameObject magnet = (GameObject)Placeholders.Field(typeof(BalloonController), "magnetTrigger").GetValue(b);
        magnet.SetActive(true);
        Object.Destroy(magnet.GetComponent<MagnetController>());
        b.transform.position = drop.transform.position + new Vector3(-2f, 0f, 0f);
        game.Wait(0.2f);
        Assert.Equal(0, core.water);
        b.transform.position = drop.transform.position;
        game.Wait(0.2f);
        Assert.Equal(1, core.water);
    }
}

// The temple's objects (area 1) in their stages: the balloon is put near or on them and what their code does is
// checked - rewards paid for and caught, holds, hurts, and what the time stop and leaving change.
using System.Linq;
using UnityEngine;
using Xunit;
using static BalloonController.BalloonState;

public class TempleObjectTests {
    static GameController Play(GameHost game, int stage, out BalloonController b) {
        GameController core = StageTests.Play(game, 0, stage - 1);
        b = core.balloon;
        b.SetBalloonControll(false);
        core.air = 60;   // enough for the longer waits
        return core;
    }

    // Out of the hurt state and held still again (a hurt balloon is thrown about).
    static void Calm(BalloonController b) {
        b.SetIdle();
        b.SetBalloonControll(false);
    }

    static Vector3 At(string name, float x, float y) {
        return StageTests.Placed(name).transform.position + new Vector3(x, y, 0f);
    }

    // A coffin wants its air: short of it, only the "!" shows; with enough, it takes the air and lifts a reward
    // out, catchable once it is up.
    [Fact]
    public void CoffinSellsItsRewardForAir() {
        var game = new GameHost();
        GameController core = Play(game, 2, out BalloonController b);
        Coffin coffin = StageTests.Placed("Coffin").GetComponent<Coffin>();
        core.air = 5;
        b.transform.position = coffin.transform.position;
        game.Wait(0.5f);
        Assert.False(coffin.isReward);
        Assert.True(coffin.exclamation.activeSelf);

        core.air = 40;
        Assert.True(game.WaitFor(() => coffin.isReward, 0.5f));
        Assert.InRange(core.air, 29, 30);
        Assert.False(coffin.exclamation.activeSelf);
        GameObject reward = coffin.rewardItem;
        Assert.True(reward.activeSelf);
        Assert.False(reward.GetComponent<CircleCollider2D>().enabled);
        Assert.True(game.WaitFor(() => reward.GetComponent<CircleCollider2D>().enabled, 1.5f));
        Assert.True(reward.transform.position.y > coffin.transform.position.y + 2f);
        b.transform.position = reward.transform.position;
        Assert.True(game.WaitFor(() => !reward.activeSelf, 2f));
        Assert.Empty(game.Errors);
    }

    // The pharaoh's coffin, touched, opens; its bandages catch the balloon beside it, hold it and burst it.
    [Fact]
    public void PharaohsBandagesHoldAndBurst() {
        var game = new GameHost();
        GameController core = Play(game, 2, out BalloonController b);
        b.transform.position = At("ParaoCoffin", -1.2f, 0.5f);
        Assert.True(game.WaitFor(() => b._state == STATE_HOLD, 3f));
        Vector3 caught = b.transform.position;
        game.Wait(2f);
        Assert.True((b.transform.position - caught).magnitude < 0.1f);
        Assert.True(game.WaitFor(() => b._state == STATE_DEATH, 2f));
        Assert.Equal(0, core.air);
        Assert.Empty(game.Errors);
    }

    // The temple's reward is taken from its altar and its light goes out; its fires hurt.
    [Fact]
    public void TempleGivesItsRewardAndItsFiresHurt() {
        var game = new GameHost();
        Random.InitState(1);   // the reward: not a shield or a time stop, which would keep the fire off
        GameController core = Play(game, 4, out BalloonController b);
        GameObject temple = StageTests.Placed("Temple");
        GameObject light = temple.transform.Find("Light").gameObject;
        Transform altar = temple.transform.Find("Altar");
        Assert.Equal(1, altar.childCount);
        GameObject reward = altar.GetChild(0).gameObject;
        core.air = 30;
        b.transform.position = reward.transform.position;
        Assert.True(game.WaitFor(() => !reward.activeSelf, 2f));
        game.Step();
        Assert.False(light.activeSelf);

        b.transform.position = temple.transform.Find("Fire1").position;
        Assert.True(game.WaitFor(() => b._state == STATE_DAMAGE, 1f));
        Assert.Empty(game.Errors);
    }

    // The temple road's fires flare up, burn a while and go out for a while (harmless), then flare up again (hurting).
    [Fact]
    public void TempleRoadFiresComeAndGo() {
        var game = new GameHost();
        Play(game, 4, out BalloonController b);
        GameObject fire = StageTests.Placed("TempleRoad").transform.Find("Fire5").gameObject;
        Assert.True(game.WaitFor(() => fire.activeSelf, 8f));
        Assert.True(game.WaitFor(() => !fire.activeSelf, 5f));
        b.transform.position = fire.transform.position;
        game.Wait(1f);
        Assert.Equal(STATE_IDLE, b._state);
        Assert.True(game.WaitFor(() => b._state == STATE_DAMAGE, 4f));
        Assert.Empty(game.Errors);
    }

    // The snake's head shoots up at the balloon above its basket (hurting it) and draws back when it has gone.
    [Fact]
    public void SnakeStrikesAtTheBalloonAbove() {
        var game = new GameHost();
        Play(game, 5, out BalloonController b);
        Transform head = StageTests.Placed("Snake").transform.Find("Head");
        b.transform.position = At("Snake", 0f, 3f);
        Assert.True(game.WaitFor(() => b._state == STATE_DAMAGE, 1f));
        Assert.True(head.localPosition.y > 2f);
        Calm(b);
        b.transform.position = At("Snake", -6f, 3f);
        Assert.True(game.WaitFor(() => head.localPosition.y < 0.6f, 1f));
        Assert.Empty(game.Errors);
    }

    // The altar's flame hurts, but not while the time stops.
    [Fact]
    public void AltarFlameHurtsUnlessTimeStops() {
        var game = new GameHost();
        GameController core = Play(game, 5, out BalloonController b);
        core.SetTimeStop(true);
        b.transform.position = At("Altar", 0f, 1.5f);
        game.Wait(0.5f);
        Assert.Equal(STATE_IDLE, b._state);
        core.SetTimeStop(false);
        Assert.True(game.WaitFor(() => b._state == STATE_DAMAGE, 0.5f));
        Assert.Empty(game.Errors);
    }

    // A scorpion walks along its floor; the balloon close to it makes it strike, and its sting hurts.
    [Fact]
    public void ScorpionWalksAndStings() {
        var game = new GameHost();
        Random.InitState(1);
        Play(game, 5, out BalloonController b);
        GameObject scorpion = StageTests.Placed("Scorpion");
        Transform body = scorpion.transform.Find("Body");
        b.transform.position = At("Scorpion", -4f, 4f);   // near enough to be seen, out of its reach
        Assert.True(game.WaitFor(() => Mathf.Abs(body.localPosition.x) > 1f, 12f));   // once the camera is near
        Assert.Equal(STATE_IDLE, b._state);

        b.transform.position = body.position + new Vector3(0.2f, 1.2f, 0f);
        Assert.True(game.WaitFor(() => b._state == STATE_DAMAGE, 1f));
        Assert.True(game.WaitFor(() => scorpion.GetComponent<ScorpionObject>().isDamage, 0.5f));   // striking
        Assert.Empty(game.Errors);
    }

    // The anubis sends a spirit at the balloon in its sight, which hurts it; out of sight, no more spirits come.
    [Fact]
    public void AnubisSpiritsHurt() {
        var game = new GameHost();
        Play(game, 6, out BalloonController b);
        b.transform.position = At("Anubis", -3f, -1f);
        Assert.True(game.WaitFor(() => Object.FindObjectOfType<SpiritObject>() != null, 1.5f));
        Assert.True(game.WaitFor(() => b._state == STATE_DAMAGE, 3f));
        Calm(b);
        b.transform.position = At("Anubis", -6f, -3f);
        game.Wait(6f);
        Assert.Null(Object.FindObjectOfType<SpiritObject>());
        Assert.Equal(STATE_IDLE, b._state);
        Assert.Empty(game.Errors);
    }

    // The totem shoots arrows to the balloon's side: one hurts the balloon, one that misses sticks in the wall.
    [Fact]
    public void TotemArrowsHurtOrStick() {
        var game = new GameHost();
        Play(game, 6, out BalloonController b);
        b.transform.position = At("Totem", -5f, 0.3f);
        Assert.True(game.WaitFor(() => b._state == STATE_DAMAGE, 2.5f));
        Calm(b);

        b.transform.position = At("Totem", 1.8f, -1.2f);   // right of it, below the arrows' line
        float x = StageTests.Placed("Totem").transform.position.x;
        System.Func<ArrowObject> stuck = () => Object.FindObjectsOfType<ArrowObject>()
            .FirstOrDefault(a => a.isDamage && a.transform.position.x > x);
        Assert.True(game.WaitFor(() => stuck() != null, 4f));
        Assert.Equal("RightWall", stuck().transform.parent.name);
        Assert.Equal(STATE_IDLE, b._state);
        Assert.Empty(game.Errors);
    }
}

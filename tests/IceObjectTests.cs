// The ice area's objects (area 3) in their stages: what the balloon touching or nearing them does.
using System.Linq;
using UnityEngine;
using Xunit;
using static StageTests;

public class IceObjectTests {
    const BalloonController.BalloonState Damage = BalloonController.BalloonState.STATE_DAMAGE;

    // A penguin walking towards the balloon slides at it and hurts it; one walking away doesn't turn.
    [Fact]
    public void PenguinSlidesAtTheBalloonAhead() {
        var game = new GameHost();
        GameController core = Play(game, 2, 0);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject penguin = Placed("Penguin");
        Transform body = penguin.GetComponent<PenguinObject>().penguinObj;
        b.transform.position = penguin.transform.position + new Vector3(2.5f, 0.2f, 0f);   // ahead: it walks right first
        Assert.True(game.WaitFor(() => b._state == Damage, 4f), "penguin at " + body.position);
        Assert.True(body.position.x > penguin.transform.position.x + 1.5f);
        Assert.Empty(game.Errors);
    }

    // The reward places: in the switch with the water or air asked, the balloon pays, the reward rises from the
    // spawner and, once risen, is taken by the balloon.
    [Theory]
    [InlineData(1, "Icehall")]
    [InlineData(3, "SeaWhale")]
    [InlineData(4, "Area3Reward")]
    public void RewardPlacesPayOut(int stage, string name) {
        var game = new GameHost();
        Random.InitState(1);
        GameController core = Play(game, 2, stage);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        RewardObject reward = Placed(name).GetComponent<RewardObject>();
        core.water = 3;
        core.air = 50;
        b.transform.position = reward.switchObj.transform.position;
        Assert.True(game.WaitFor(() => reward.isReward, 1f));
        Assert.Equal(1, core.totalReward);
        Assert.Equal(3 - reward.needWater, core.water);
        Transform spawner = reward.spawner.transform;
        Assert.True(game.WaitFor(() => spawner.childCount == 1, 2f));
        GameObject item = spawner.GetChild(0).gameObject;
        Assert.False(item.GetComponent<CircleCollider2D>().enabled);
        Assert.True(game.WaitFor(() => item.GetComponent<CircleCollider2D>().enabled, 2f));
        int air = core.air;
        b.transform.position = item.transform.position;
        Assert.True(game.WaitFor(() => core.air > air || !item.activeSelf, 1f), item.name);
        Assert.Empty(game.Errors);
    }

    // The statue's breath freezes the balloon in front of it; a snowman bumped on the head loses head and hat.
    [Fact]
    public void StatueFreezesAndSnowmanLosesItsHead() {
        var game = new GameHost();
        GameController core = Play(game, 2, 5);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject statue = Placed("IceStatue");
        b.transform.position = statue.transform.position + new Vector3(-2.5f, 0.5f, 0f);
        game.Wait(0.3f);
        Assert.Equal(BalloonController.BalloonState.STATE_IDLE, b._state);   // the eyes light up first
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_FROZEN, 1f));
        b.SetIdle();
        b.SetBalloonControll(false);

        IcemanObject iceman = Placed("Iceman").GetComponent<IcemanObject>();
        Vector3 head = iceman.headObject.transform.position, hat = iceman.hatObject.transform.position;
        game.Wait(1f);
        Assert.Equal(head, iceman.headObject.transform.position);   // it stands still till bumped
        for (int i = 0; i < 60; i++) {   // the balloon flies into it from the right
            b.transform.position = head + new Vector3(1.2f - i * 0.04f, 0f, 0f);
            game.Step();
        }
        Assert.True(game.WaitFor(() => iceman.headObject.transform.position.y < head.y - 0.5f, 3f),
            "head at " + iceman.headObject.transform.position);
        b.transform.position = head + new Vector3(4f, 3f, 0f);
        Assert.True(game.WaitFor(() => iceman.hatObject.transform.position.y < hat.y - 0.5f, 2f));
        Assert.Empty(game.Errors);
    }

    // The harp sends spirits at a balloon staying near, which hurt; the sea elephant's jump drops the icicles
    // above it, which hurt, and hang back later.
    [Fact]
    public void HarpSpiritsAndIciclesHurt() {
        var game = new GameHost();
        GameController core = Play(game, 2, 6);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject harp = Placed("IceHarp");
        b.transform.position = harp.transform.position + new Vector3(-3f, 1f, 0f);
        Assert.True(game.WaitFor(() => Object.FindObjectsOfType<SpiritObject>().Length == 3, 1.5f));
        Assert.True(game.WaitFor(() => b._state == Damage, 3f));
        b.SetIdle();
        b.SetBalloonControll(false);

        SeeeleObject seeele = Placed("Seeele").GetComponent<SeeeleObject>();
        Transform icicle = seeele.icccles[1].transform;
        Vector3 hung = icicle.position;
        b.transform.position = new Vector3(hung.x, seeele.transform.position.y + 1.5f, 0f);
        game.Wait(0.5f);
        Assert.True(seeele.isJump);
        Assert.Equal(hung, icicle.position);   // still hanging while it jumps
        Assert.True(game.WaitFor(() => b._state == Damage, 3f), "icicle at " + icicle.position);
        Assert.True(game.WaitFor(() => icicle.position == hung, 6f));
        Assert.Empty(game.Errors);
    }
}

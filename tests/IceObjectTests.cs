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
}

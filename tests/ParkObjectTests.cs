// The park's objects (area 5, stages 5-1 to 5-6) as the stage data places them: what they do to the balloon flying
// near or into them.
using System.Linq;
using UnityEngine;
using Xunit;
using State = BalloonController.BalloonState;

public class ParkObjectTests {
    static GameController Play(GameHost game, int stage, out BalloonController b) {
        GameController core = StageTests.Play(game, 4, stage - 1);
        b = core.balloon;
        b.SetBalloonControll(false);   // held where the test puts it
        return core;
    }

    // A spinning top rolls along its path and hops; flying into it hurts.
    [Fact]
    public void SpinRollsHopsAndHurts() {
        var game = new GameHost();
        Play(game, 1, out BalloonController b);
        Transform body = Placed("Spin").transform.Find("Body");
        b.transform.position = body.position + new Vector3(0f, 5f, 0f);   // the camera follows: the top plays in view
        game.Step();
        Vector3 at = body.position;
        float top = at.y;
        Assert.True(game.WaitFor(() => (top = Mathf.Max(top, body.position.y)) > at.y + 1f, 4f), "hops " + at + " " + body.position + " cam " + Camera.main.transform.position);
        Assert.NotEqual(at.x, body.position.x);
        b.SetBalloonControll(true);   // a solid body: the balloon flies into it
        b.transform.position = body.position + new Vector3(0f, 0.6f, 0f);
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 1f));
        Assert.Empty(game.Errors);
    }

    // A warp gate carries the balloon to the other gate's exit; a fountain takes 10 air at its basin and throws up
    // a reward item, which can be taken once it has risen.
    [Fact]
    public void WarpAndFountain() {
        var game = new GameHost();
        Random.InitState(1);
        GameController core = Play(game, 2, out BalloonController b);
        GameObject warp = Placed("Warp");
        b.transform.position = warp.transform.Find("Gate1").position;
        Assert.True(game.WaitFor(() => b.transform.position == warp.transform.Find("Exit2").position, 1f));

        Fountain fountain = Placed("Fountain").GetComponent<Fountain>();
        b.transform.position = fountain.transform.position + new Vector3(-2.5f, 0f, 0f);   // near: it shows its ask
        Assert.True(game.WaitFor(() => fountain.exclamation.activeSelf, 1f));
        int air = core.air;
        b.transform.position = fountain.switchObj.transform.position;
        Assert.True(game.WaitFor(() => fountain.isItemCreate, 2f));
        Assert.Equal(1, core.totalReward);
        Assert.InRange(air - core.air, 10, 11);
        GameObject item = RewardItem(fountain);
        Assert.False(item.GetComponent<CircleCollider2D>().enabled);   // still rising
        Assert.True(game.WaitFor(() => item.GetComponent<CircleCollider2D>().enabled, 1f));
        b.transform.position = item.transform.position;
        Assert.True(game.WaitFor(() => item == null || !item.activeInHierarchy, 2f), item.name);
        Assert.Empty(game.Errors);
    }

    // A balloon stand lets its toy balloons go at the balloon flying over it; they hurt it. The park's gift box
    // turns its handle and gives a reward item for a touch.
    [Fact]
    public void BalloonStandAndGiftBox() {
        var game = new GameHost();
        Random.InitState(2);
        GameController core = Play(game, 3, out BalloonController b);
        GameObject stand = Placed("BalloonArea");
        b.transform.position = stand.transform.position + new Vector3(0.5f, 2f, 0f);
        Assert.True(game.WaitFor(() => Object.FindObjectsOfType<DamageBalloonObject>().Length == 4, 1f));
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 5f));
        Assert.True(game.WaitFor(() => Object.FindObjectsOfType<BalloonFireWorkObject>().Length > 0, 1f));

        b.SetIdle();
        Area5Reward box = Placed("Area5Reward").GetComponent<Area5Reward>();
        b.transform.position = box.switchObj.transform.position;
        Assert.True(game.WaitFor(() => box.rewardItem.activeInHierarchy, 2f));
        Assert.True(box.switchObj.GetComponent<TweenRotation>().enabled);
        Assert.Equal(1, core.totalReward);
        Assert.True(game.WaitFor(() => box.rewardItem.GetComponent<CircleCollider2D>().enabled, 1f));
        Assert.Empty(game.Errors);
    }

    // A thunder cloud flashes and sends down a bolt that hurts the balloon under it.
    [Fact]
    public void ThunderCloudBoltHurts() {
        var game = new GameHost();
        Random.InitState(3);
        Play(game, 4, out BalloonController b);
        GameObject cloud = Placed("CloudDark");
        Vector3 at = cloud.transform.position;
        Assert.True(game.WaitFor(() => {
            b.transform.position = cloud.transform.position + new Vector3(0f, -3.5f, 0f);   // kept under the cloud
            return b._state == State.STATE_DAMAGE;
        }, 8f));
        Assert.NotEqual(at, cloud.transform.position);   // drifting
        Assert.Empty(game.Errors);
    }

    static GameObject Placed(string name) { return StageTests.Placed(name); }

    static GameObject RewardItem(RewardObject r) {
        return r.spawner.transform.Cast<Transform>().Select(t => t.gameObject).Single();
    }
}

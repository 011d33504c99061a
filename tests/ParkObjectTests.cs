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
        Random.InitState(5);   // the waits between hops
        Play(game, 1, out BalloonController b);
        Transform body = Placed("Spin").transform.Find("Body");
        b.transform.position = body.position + new Vector3(0f, 5f, 0f);   // the camera follows: the top plays in view
        game.Step();
        Vector3 at = body.position;
        float top = at.y;
        Assert.True(game.WaitFor(() => (top = Mathf.Max(top, body.position.y)) > at.y + 1f, 4f), "hops");
        Assert.NotEqual(at.x, body.position.x);
        b.SetBalloonControll(true);   // a solid body: the balloon flies into it
        b.transform.position = body.position + new Vector3(0f, 0.6f, 0f);
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 1f));
        Assert.Empty(game.Errors);
    }

    // At night the stars twinkle, by day they hide. A punch ball shoves the balloon in front of it away, draws its
    // glove back and punches again.
    [Fact]
    public void StarsAndPunchBall() {
        var game = new GameHost();
        Envirement.Instance.isBackground = 2;   // night only
        GameController core = Play(game, 1, out BalloonController b);
        GameObject stars = Placed("Constellation");
        Assert.True(stars.GetComponent<TweenAlpha>().enabled);
        core.hud.isDay = true;
        game.Step();
        Assert.False(stars.activeSelf);

        GameObject punch = Placed("PunchBall");
        Transform glove = punch.transform.Find("Glove");
        b.SetBalloonControll(true);   // a free balloon, to be shoved
        b.transform.position = punch.transform.position + new Vector3(2f, 0f, 0f);
        Assert.True(game.WaitFor(() => b.transform.position.x > punch.transform.position.x + 2.9f, 0.5f));
        Assert.True(game.WaitFor(() => glove.localPosition.x < 0.1f, 2f), "draws back");
        b.transform.position = punch.transform.position + new Vector3(2f, 0f, 0f);
        Assert.True(game.WaitFor(() => glove.localPosition.x > 2f, 2f), "punches again");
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

    // A magician's cards circle round; a time stop holds them and his sparkles until it ends.
    [Fact]
    public void MagicianHeldByTimeStop() {
        var game = new GameHost();
        GameController core = Play(game, 2, out BalloonController b);
        Transform cards = Placed("Magicion").transform.Find("Cards");
        Quaternion turn = cards.rotation;
        game.Wait(0.2f);
        Assert.NotEqual(turn, cards.rotation);
        core.SetTimeStop(true);
        turn = cards.rotation;
        game.Wait(0.2f);
        Assert.Equal(turn, cards.rotation);
        Assert.Equal(0f, cards.parent.Find("Sparkles").GetComponent<ParticleSystem>().playbackSpeed);
        core.SetTimeStop(false);
        game.Wait(0.2f);
        Assert.NotEqual(turn, cards.rotation);
    }

    // A hot spring spouts its column a second after the balloon comes over it; the column hurts.
    [Fact]
    public void SpringSpoutsAndHurts() {
        var game = new GameHost();
        Play(game, 3, out BalloonController b);
        GameObject spring = Placed("Spring");
        b.transform.position = spring.transform.position + new Vector3(0f, 3f, 0f);
        game.Wait(0.8f);
        Assert.Equal(State.STATE_IDLE, b._state);   // not yet
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 1f));
        Assert.Empty(game.Errors);
    }

    // A candy canon turns to the balloon in its range and shoots candies at it; a candy hurts.
    [Fact]
    public void CanonShootsCandies() {
        var game = new GameHost();
        Random.InitState(4);
        Play(game, 4, out BalloonController b);
        GameObject canon = Placed("Canon");
        b.transform.position = canon.transform.position + new Vector3(-3f, 3f, 0f);
        Assert.True(game.WaitFor(() => Object.FindObjectsOfType<DamageWaterObject>().Length > 0, 2f));
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 2f));
        Assert.Empty(game.Errors);
    }

    // A box trap tumbles and its gust blows the balloon away; a biting flower catches the balloon and bursts it.
    [Fact]
    public void BoxTrapAndBitingFlower() {
        var game = new GameHost();
        Play(game, 5, out BalloonController b);
        GameObject trap = Placed("BoxTrap");
        b.SetBalloonControll(true);
        Vector3 at = trap.transform.position + new Vector3(2.5f, 2f, 0f);
        b.transform.position = at;
        game.Wait(1f);
        Assert.True(b.transform.position.x > at.x + 1f, "blown to " + b.transform.position);
        Assert.False(trap.transform.Find("Box2").GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(trap.transform.Find("Bottle1").GetComponent<DamageObject>().isDamage);

        b.SetBalloonControll(false);
        b.GetComponent<Rigidbody2D>().velocity = Vector2.zero;   // at rest again after the gust
        GameObject flower = Placed("DamageFlower1");
        b.transform.position = flower.transform.Find("Mouth").position + new Vector3(0.3f, 0.3f, 0f);
        Assert.True(game.WaitFor(() => b._state == State.STATE_HOLD, 0.5f));
        game.Wait(1f);   // drawn in
        Assert.True(Vector3.Distance(flower.transform.Find("Mouth").position, b.transform.position) < 0.1f);
        Assert.Equal(State.STATE_HOLD, b._state);
        Assert.True(game.WaitFor(() => b._state == State.STATE_DEATH, 1.5f));
        Assert.Empty(game.Errors);
    }

    // A puffball flower's spore cloud spreads to the balloon near it and hurts; a rain cloud lets drops fall.
    [Fact]
    public void PuffballAndRainCloud() {
        var game = new GameHost();
        Play(game, 6, out BalloonController b);
        GameObject flower = Placed("DamageFlower2");
        b.transform.position = flower.transform.position + new Vector3(1.5f, 0.5f, 0f);
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 2f));
        Assert.True(game.WaitFor(() => Object.FindObjectsOfType<RainObject>().Any(r => r.alive), 3f));
        Assert.Empty(game.Errors);
    }

    // Every park stage pauses and goes on again with its objects stopped and restarted, without an error.
    [Fact]
    public void ParkStagesPauseAndResume() {
        for (int stage = 1; stage <= 6; stage++) {
            var game = new GameHost();
            GameController core = Play(game, stage, out _);
            game.Wait(0.5f);
            core.PauseGame(true);
            game.Wait(0.5f);
            core.PauseGame(false);
            game.Wait(0.5f);
            Assert.True(game.Errors.Count == 0, "stage 5-" + stage + ": " + string.Join("\n", game.Errors));
        }
    }

    static GameObject Placed(string name) { return StageTests.Placed(name); }

    static GameObject RewardItem(RewardObject r) {
        return r.spawner.transform.Cast<Transform>().Select(t => t.gameObject).Single();
    }

    // An iron ball on its chain: the wind swings it up one way, lets it fall back, swings it up the other way; a time
    // stop holds it; the ball hurts.
    [Fact]
    public void IronBallSwingsBothWays() {
        var game = new GameHost();
        GameController core = Play(game, 9, out BalloonController b);
        Transform ball = Placed("IronBall").transform.Find("Ball");
        float Angle() { float z = ball.localEulerAngles.z; return z > 180f ? z - 360f : z; }
        Assert.True(game.WaitFor(() => Angle() > 10f, 5f), "right: " + Angle());
        Assert.True(game.WaitFor(() => Angle() < -10f, 8f), "left: " + Angle());
        Vector3 hook = ball.parent.Find("Link2").TransformPoint(new Vector3(0f, -0.75f, 0f));
        Assert.Equal(1f, Vector3.Distance(ball.position, hook), 2);   // still on its chain
        core.SetTimeStop(true);
        Vector3 held = ball.position;
        game.Wait(0.5f);
        Assert.Equal(held, ball.position);
        core.SetTimeStop(false);
        b.transform.position = ball.position + new Vector3(0f, -1.2f, 0f);
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 1f));
        Assert.Empty(game.Errors);
    }
}
